/// <summary>
/// Options toggle for GameManager.go_motionblur. Value 0 shows item0, value 1 shows item1, and
/// other values leave the picture as it is.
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
		int GO_MotionBlurNum = GameManager.go_motionblur;
		if ( GO_MotionBlurNum == 0 )
		{
			item.guiTexture.texture = item0;
		}
		else
		{
			if ( GO_MotionBlurNum == 1 )
			{
				item.guiTexture.texture = item1;
			}
		}
		// Starting picture stored as the fade target.
		itemFade = (UnityEngine.Texture2D)((UnityEngine.Texture2D)item.guiTexture.texture);
		return;
	}
	
	public void OnMouseUp()
	{
		if ( GameManager.instance.can_sfx() )
		{
			item.audio.Play();
		}
		// Name "menu_arrow_left5_off" steps down and "menu_arrow_right5_off" steps up. Any other
		// name changes nothing but still saves.
		if ( System.Convert.ToBoolean(((UnityEngine.Object)this).name == "menu_arrow_left5_off") )
		{
			GameManager.go_motionblur--;
		}
		if ( System.Convert.ToBoolean(((UnityEngine.Object)this).name == "menu_arrow_right5_off") )
		{
			GameManager.go_motionblur++;
		}
		// Wraps at both ends so the value stays 0 or 1. Stepping left from 0 gives 1.
		if ( GameManager.go_motionblur > 1 )
		{
			GameManager.go_motionblur = 0;
		}
		if ( GameManager.go_motionblur < 0 )
		{
			GameManager.go_motionblur = 1;
		}
		int GO_MotionBlurNum = GameManager.go_motionblur;
		if ( GO_MotionBlurNum == 0 )
		{
			item.guiTexture.texture = item0;
		}
		else
		{
			if ( GO_MotionBlurNum == 1 )
			{
				item.guiTexture.texture = item1;
			}
		}
		// Stored under "go_motionblur" on every click.
		UnityEngine.PlayerPrefs.SetInt("go_motionblur", GameManager.go_motionblur);
		return;
	}
	
	public void Update()
	{
		if ( fading )
		{
			fade(item.guiTexture, itemFade);
		}
		return;
	}
	
	/// <summary>
	/// Two phases: fade alpha out at 5 per second and swap the texture at 0, then fade back in. The
	/// final clamp stops overshoot past 1.
	/// </summary>
	public void fade(object item, object fadeto)
	{
		UnityEngine.GUITexture guiItem = (UnityEngine.GUITexture)item;
		UnityEngine.Texture fadeTexture = (UnityEngine.Texture)fadeto;
		if ( fadeTexture != guiItem.texture )
		{
			if ( System.Convert.ToBoolean(guiItem.color.a > (float)0) )
			{
				UnityEngine.Color color = guiItem.color;
				float a = (float)color.a;
				float num = (float)UnityEngine.Time.deltaTime;
				a -= (float)(num * (float)5);
				UnityEngine.Color a0;
				guiItem.color = a0 = ((UnityEngine.Color)color);
				UnityEngine.Color color0 = a0;
				color0.a = a;
				UnityEngine.Color c;
				guiItem.color = c = color0;
			}
			else
			{
				guiItem.texture = fadeTexture;
			}
		}
		if ( fadeTexture == guiItem.texture )
		{
			if ( System.Convert.ToBoolean(guiItem.color.a < (float)1) )
			{
				UnityEngine.Color a1 = guiItem.color;
				float a2 = (float)a1.a;
				float num0 = (float)UnityEngine.Time.deltaTime;
				a2 += (float)(num0 * (float)5);
				UnityEngine.Color a3;
				guiItem.color = a3 = ((UnityEngine.Color)a1);
				UnityEngine.Color color1 = a3;
				color1.a = a2;
				UnityEngine.Color c0;
				guiItem.color = c0 = color1;
			}
			else
			{
				fading = false;
				UnityEngine.Color a4 = guiItem.color;
				a4.a = 1;
				UnityEngine.Color a5;
				guiItem.color = a5 = ((UnityEngine.Color)a4);
				UnityEngine.Color color2 = a5;
				color2.a = 1;
				UnityEngine.Color c1;
				guiItem.color = c1 = color2;
			}
		}
		return;
	}
	
	public void Main()
	{
		return;
	}
	
}
