using System.Collections;
using UnityEngine;

/// <summary>
/// The registration form: sends the email, machine and name to the score server.
/// </summary>
[System.Serializable]
public class SendHS : MonoBehaviour
{
    public GUIText email;
    public GUIText lname;
    public GUIText Feedback2;
    public GameObject quitButton;
    public static string ma = CheckHS.highscore;

    public void OnMouseDown()
    {
        StartCoroutine(PostHS());
    }

    public IEnumerator PostHS()
    {
        return new CompilerGenerated.PostHS___generator163_Enumerator(this);
    }

    public void Main()
    {
    }
}
