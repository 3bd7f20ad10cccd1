using System.Linq;
using System.Net.NetworkInformation;
using UnityEngine;

/// <summary>
/// The HSChecking screen: a machine registered with the score server goes on to the game, any
/// other to HsNo. highscore is this machine's network address, read once.
/// </summary>
[System.Serializable]
public class CheckHS : MonoBehaviour
{
    public static string highscore = MachineAddress();

    public void Start()
    {
        if (DHS.getMac(PlayerPrefs.GetString("hsCache"), highscore, PlayerPrefs.GetString("hsEmail")) == 1)
        {
            Application.LoadLevel("GameStart");
        }
        else
        {
            Application.LoadLevel("HsNo");
        }
    }

    // In AA-BB-CC-DD-EE-FF form; 00-00-00-00-00-00 on a machine that has none.
    public static string MachineAddress()
    {
        foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
        {
            var bytes = nic.GetPhysicalAddress().GetAddressBytes();
            if (bytes.Length == 6 && bytes.Any(b => b != 0))
            {
                return string.Join("-", bytes.Select(b => b.ToString("X2")));
            }
        }
        return "00-00-00-00-00-00";
    }

    public void Main()
    {
    }
}
