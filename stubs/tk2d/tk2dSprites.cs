// Replacement for 2D Toolkit's sprites and text: tk2dSprite, tk2dClippedSprite, tk2dTextMesh, tk2dUIScrollbar (data only, nothing drawn).
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Color color = Color.white;
}

public class tk2dClippedSprite : MonoBehaviour
{
    public Rect ClipRect = new Rect(0, 0, 1, 1);
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;
}

public class tk2dUIScrollbar : MonoBehaviour
{
}
