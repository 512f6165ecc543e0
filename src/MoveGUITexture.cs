using UnityEngine;

/// <summary>
/// Move one GUITexture to sync with this object's GUITexture.
/// Attach this script to a GUITexture
/// </summary>
public class MoveGUITexture : MonoBehaviour
{
	/// <summary>
	/// Assign target GUITexture in the Editor
	/// </summary>
	public GameObject textureToMove;

    /// <summary>
    /// this texture determines position of other textures
    /// </summary>
    public bool moveToMyX;
	
	public bool didClick;

	/// <summary>
	/// Makes the paired texture take this texture's x position when this texture is clicked, unless
	/// the game is paused.
	/// </summary>
	void Update()
	{
		if (GameManager.sharedInstance.gameIsPaused)
		{
			return;
		}
		if (!didClick)
		{
			if (Input.GetMouseButtonUp(0) && guiTexture.HitTest(Input.mousePosition))
			{
				// didClick blocks repeat clicks for 0.25 s, until ClearClick resets it.
				didClick = true;
				Invoke("ClearClick", .25f);
				MoveNow();
			}
		}
	}

	private void MoveNow()
    {
		if (null == textureToMove)
		{
			Debug.LogError("Assign a texture game object in the editor", gameObject);
			return;
		}
		ScaleAndPositionGUITexture theOtherTexture = textureToMove.GetComponent<ScaleAndPositionGUITexture>();
		if (null == theOtherTexture)
		{
			Debug.LogError("GUITexture not found on " + textureToMove.name, textureToMove);
			return;
		}
		ScaleAndPositionGUITexture theScaleScript = gameObject.GetComponent<ScaleAndPositionGUITexture>();
		if (null == theScaleScript)
		{
			Debug.LogError("GUITexture not found on " + gameObject.name, gameObject);
			return;
		}
        if (moveToMyX)
        {
            // Copies only x and rescales right away, then broadcasts this object's name as a
            // message.
            theOtherTexture.position.x = theScaleScript.position.x;
            theOtherTexture.DoScale();
            // The message name is the GameObject's name, so renaming the object changes which
            // listeners receive it.
            BRIRIBEXLocalMessenger.Send(theScaleScript.gameObject.name);
        }
    }
	
	private void ClearClick()
	{
		didClick = false;
	}
}
