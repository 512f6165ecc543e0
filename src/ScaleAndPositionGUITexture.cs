using System.Collections;
using UnityEngine;

/// <summary>
/// Positions and sizes a GUITexture in screen pixels from 0–1 fractions, and redoes this when the
/// screen width changes.
/// </summary>
[RequireComponent(typeof(GUITexture))]
public class ScaleAndPositionGUITexture : MonoBehaviour
{
    /// <summary>
    /// when checking to see if we need to re-scale the object,
    /// wait this long
    /// </summary>
    public float checkRate = .1f;

    /// <summary>
    /// 0-1 position in x and y
    /// </summary>
    public Vector2 position;

    /// <summary>
    /// 0-1 fraction of screen width and height to take
    /// </summary>
    public Vector2 size;

    /// <summary>
    /// if yes, smallest dimension is maximum
    /// </summary>
    public bool isSquare;

    private int currentWidth;

    private GUITexture theGuiTexture;

    void Start()
    {

    }

    void OnEnable()
    {
        theGuiTexture = gameObject.GetComponent<GUITexture>();
        if (gameObject.activeSelf)
        {
            theGuiTexture.enabled = true;
        }
        // Clears the transform so that only pixelInset sets the on-screen rectangle.
        transform.position = Vector3.zero;
        transform.rotation = Quaternion.identity;
        transform.localScale = Vector3.zero;
        DoScale();
        StartCoroutine(CheckMyResolution());
    }

    /// <summary>
    /// delay, and check to see if we need to re-size the texture
    /// </summary>
    private IEnumerator CheckMyResolution()
    {
        while (true)
        {
            yield return new WaitForSeconds(checkRate);
            // Only width changes are detected; a change in height alone does not rescale.
            if (currentWidth != Screen.width)
            {
                DoScale();
            }
        }
    }
    
    /// <summary>
    /// scale the texture to the current resolution
    /// </summary>
    public void DoScale()
    {
        currentWidth = Screen.width;
        
        float theNewWidth = Screen.width * size.x;
        float theNewHeight = Screen.height * size.y;
        
        // Square mode uses the smaller side for both. Example: size (0.2, 0.2) at 1280x720 gives
        // 256x144 and becomes 144x144.
        if (isSquare)
        {
            if (theNewWidth < theNewHeight)
            {
                theNewHeight = theNewWidth;
            }
            else
            {
                theNewWidth = theNewHeight;
            }
        }

        // position is the centre of the texture. Example: 0.5, 0.5 at 1280x720 with a 144 square
        // gives an inset at (568, 288).
        Rect theRect = new Rect(Screen.width * position.x - theNewWidth / 2, Screen.height * position.y - theNewHeight / 2, theNewWidth, theNewHeight);
        theGuiTexture.pixelInset = theRect;
    }
}
