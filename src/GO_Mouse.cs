/// <summary>
/// Options toggle for GameManager.go_mouse, picking item0 for 0 and item1 for 1.
/// </summary>
[System.Serializable]
public class GO_Mouse : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D item0;
	public UnityEngine.Texture2D item1;
	public UnityEngine.Transform item;
	private UnityEngine.Texture2D itemFade;
	private bool fading = false;
	
	public void Start()
	{
		int GO_MouseNum = GameManager.go_mouse;
		if ( GO_MouseNum == 0 )
		{
			item.guiTexture.texture = item0;
		}
		else
		{
			if ( GO_MouseNum == 1 )
			{
				item.guiTexture.texture = item1;
			}
		}
		// The picture set at start becomes the fade target.
		itemFade = (UnityEngine.Texture2D)((UnityEngine.Texture2D)item.guiTexture.texture);
		return;
	}
	
	public void OnMouseUp()
	{
		if ( GameManager.instance.can_sfx() )
		{
			item.audio.Play();
		}
		// The object's name selects left or right, so both arrows share this script.
		if ( System.Convert.ToBoolean(((UnityEngine.Object)this).name == "menu_arrow_left3_off") )
		{
			GameManager.go_mouse--;
		}
		if ( System.Convert.ToBoolean(((UnityEngine.Object)this).name == "menu_arrow_right3_off") )
		{
			GameManager.go_mouse++;
		}
		// Wrap-around keeps go_mouse within 0 and 1. Stepping right from 1 returns to 0.
		if ( GameManager.go_mouse > 1 )
		{
			GameManager.go_mouse = 0;
		}
		if ( GameManager.go_mouse < 0 )
		{
			GameManager.go_mouse = 1;
		}
		int GO_MouseNum = GameManager.go_mouse;
		if ( GO_MouseNum == 0 )
		{
			item.guiTexture.texture = item0;
		}
		else
		{
			if ( GO_MouseNum == 1 )
			{
				item.guiTexture.texture = item1;
			}
		}
		// Written to PlayerPrefs as "go_mouse" each time the arrow is released.
		UnityEngine.PlayerPrefs.SetInt("go_mouse", GameManager.go_mouse);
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
	/// Fades out at 5 alpha per second, swaps to the target texture at alpha 0 or below, and fades
	/// in. It stops once alpha reaches 1, forcing it to exactly 1.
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
