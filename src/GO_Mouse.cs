/// <summary>
/// Manages the two-state menu toggle held in the static GameManager.go_mouse. Start sets the
/// texture from the stored value, OnMouseUp moves the value by the name of the clicked arrow, wraps
/// it between 0 and 1, updates the texture and saves it. While fading is true, Update calls fade,
/// which lowers alpha, swaps to itemFade and raises alpha again.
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
		if ( GameManager.go_mouse == 0 )
		{
			item.guiTexture.texture = item0;
		}
		else
		{
			if ( GameManager.go_mouse == 1 )
			{
				item.guiTexture.texture = item1;
			}
		}
		// Captures the shown texture as itemFade; values other than 0 and 1 keep the texture set
		// in the scene.
		itemFade = (UnityEngine.Texture2D)item.guiTexture.texture;
	}
	
	public void OnMouseUp()
	{
		if ( GameManager.instance.can_sfx() )
		{
			item.audio.Play();
		}
		// The GameObject's name decides whether this click steps down or up.
		if ( name == "menu_arrow_left3_off" )
		{
			GameManager.go_mouse--;
		}
		if ( name == "menu_arrow_right3_off" )
		{
			GameManager.go_mouse++;
		}
		// Wraps past either end, so a step beyond 1 gives 0 and below 0 gives 1.
		if ( GameManager.go_mouse > 1 )
		{
			GameManager.go_mouse = 0;
		}
		if ( GameManager.go_mouse < 0 )
		{
			GameManager.go_mouse = 1;
		}
		if ( GameManager.go_mouse == 0 )
		{
			item.guiTexture.texture = item0;
		}
		else
		{
			if ( GameManager.go_mouse == 1 )
			{
				item.guiTexture.texture = item1;
			}
		}
		// Saved under "go_mouse" after every click, even when the value did not change.
		UnityEngine.PlayerPrefs.SetInt("go_mouse", GameManager.go_mouse);
	}
	
	public void Update()
	{
		if ( fading )
		{
			fade(item.guiTexture, itemFade);
		}
	}
	
	/// <summary>
	/// Alpha changes by five times the frame time per call: down toward zero while the texture
	/// differs, up toward one once it matches.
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
				// The swap waits until alpha has reached zero.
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
				// Fixes alpha at exactly 1 to undo any overshoot and clears fading.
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
