/// <summary>
/// Handles the two-state menu toggle stored in the static GameManager.go_motionblur. Start shows
/// the texture for the stored value, OnMouseUp steps the value by the clicked arrow's name, wraps
/// it within 0..1, updates the texture and writes it to PlayerPrefs. Update hands the GUITexture to
/// fade on each frame while the fading flag is set.
/// </summary>
[System.Serializable]
public class GO_Mblur : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D item0;
	public UnityEngine.Texture2D item1;
	public UnityEngine.Transform item;
	private UnityEngine.Texture2D itemFade;
	private bool fading = false;
	
	public void Start()
	{
		if ( GameManager.go_motionblur == 0 )
		{
			item.guiTexture.texture = item0;
		}
		else
		{
			if ( GameManager.go_motionblur == 1 )
			{
				item.guiTexture.texture = item1;
			}
		}
		// itemFade starts as the texture chosen above, so fade has a target that matches the
		// current image.
		itemFade = (UnityEngine.Texture2D)item.guiTexture.texture;
	}
	
	public void OnMouseUp()
	{
		if ( GameManager.instance.can_sfx() )
		{
			item.audio.Play();
		}
		// Only these two GameObject names change the value; a click on anything else still
		// rewrites the same value.
		if ( name == "menu_arrow_left5_off" )
		{
			GameManager.go_motionblur--;
		}
		if ( name == "menu_arrow_right5_off" )
		{
			GameManager.go_motionblur++;
		}
		// With two states, a step past either end wraps: 2 becomes 0 and -1 becomes 1.
		if ( GameManager.go_motionblur > 1 )
		{
			GameManager.go_motionblur = 0;
		}
		if ( GameManager.go_motionblur < 0 )
		{
			GameManager.go_motionblur = 1;
		}
		if ( GameManager.go_motionblur == 0 )
		{
			item.guiTexture.texture = item0;
		}
		else
		{
			if ( GameManager.go_motionblur == 1 )
			{
				item.guiTexture.texture = item1;
			}
		}
		// Stored under "go_motionblur" so it can be read back on a later run.
		UnityEngine.PlayerPrefs.SetInt("go_motionblur", GameManager.go_motionblur);
	}
	
	public void Update()
	{
		if ( fading )
		{
			fade(item.guiTexture, itemFade);
		}
	}
	
	/// <summary>
	/// With a frame time of 0.016 s alpha changes by 0.08 per frame, about thirteen frames per half
	/// of the fade.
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
				// Changes the texture only after alpha has dropped to zero.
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
				// The last step may push alpha past 1, so it is set back to exactly 1 and fading
				// is cleared.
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
