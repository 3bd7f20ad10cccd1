/// <summary>
/// Runs the two-state menu toggle kept in the static GameManager.go_scores. Start shows the texture
/// for the stored value, OnMouseUp steps the value by the clicked arrow's GameObject name, wraps it
/// into 0..1, changes the texture and stores it in PlayerPrefs. Update passes the GUITexture and
/// itemFade to fade while fading is set.
/// </summary>
[System.Serializable]
public class GO_Scores : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D item0;
	public UnityEngine.Texture2D item1;
	public UnityEngine.Transform item;
	private UnityEngine.Texture2D itemFade;
	private bool fading = false;
	
	public void Start()
	{
		if ( GameManager.go_scores == 0 )
		{
			item.guiTexture.texture = item0;
		}
		else
		{
			if ( GameManager.go_scores == 1 )
			{
				item.guiTexture.texture = item1;
			}
		}
		// itemFade holds the texture chosen above, or the scene's own texture when the value is
		// neither 0 nor 1.
		itemFade = (UnityEngine.Texture2D)item.guiTexture.texture;
	}
	
	public void OnMouseUp()
	{
		if ( GameManager.instance.can_sfx() )
		{
			item.audio.Play();
		}
		// Direction comes from this GameObject's name; other names leave the value unchanged.
		if ( name == "menu_arrow_left2_off" )
		{
			GameManager.go_scores--;
		}
		if ( name == "menu_arrow_right2_off" )
		{
			GameManager.go_scores++;
		}
		// Cycles between the two states: stepping up from 1 lands on 0, stepping down from 0 lands
		// on 1.
		if ( GameManager.go_scores > 1 )
		{
			GameManager.go_scores = 0;
		}
		if ( GameManager.go_scores < 0 )
		{
			GameManager.go_scores = 1;
		}
		if ( GameManager.go_scores == 0 )
		{
			item.guiTexture.texture = item0;
		}
		else
		{
			if ( GameManager.go_scores == 1 )
			{
				item.guiTexture.texture = item1;
			}
		}
		// Kept under the key "go_scores".
		UnityEngine.PlayerPrefs.SetInt("go_scores", GameManager.go_scores);
	}
	
	public void Update()
	{
		if ( fading )
		{
			fade(item.guiTexture, itemFade);
		}
	}
	
	/// <summary>
	/// At 0.02 s per frame alpha moves 0.1 per call, so each half of the cross-fade takes about ten
	/// frames.
	/// </summary>
	public void fade(object item, object fadeto)
	{
		UnityEngine.GUITexture guiItem = (UnityEngine.GUITexture)item;
		UnityEngine.Texture fadeTexture = (UnityEngine.Texture)fadeto;
		if ( fadeTexture != guiItem.texture )
		{
			if ( guiItem.color.a > 0 )
			{
				UnityEngine.Color color = guiItem.color;
				color.a -= UnityEngine.Time.deltaTime * 5;
				guiItem.color = color;
			}
			else
			{
				// The new texture goes in only at zero alpha.
				guiItem.texture = fadeTexture;
			}
		}
		if ( fadeTexture == guiItem.texture )
		{
			if ( guiItem.color.a < 1 )
			{
				UnityEngine.Color color = guiItem.color;
				color.a += UnityEngine.Time.deltaTime * 5;
				guiItem.color = color;
			}
			else
			{
				// Snaps alpha to 1 after the last step overshoots and stops the fade.
				fading = false;
				UnityEngine.Color color = guiItem.color;
				color.a = 1;
				guiItem.color = color;
			}
		}
	}
	
	public void Main()
	{
	}
	
}
