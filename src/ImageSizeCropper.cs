/*
 * Resizes its RectTransform every frame, edit mode included, to the aspect ratio of the Image
 * sprite's texture, or else of the RawImage texture.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class ImageSizeCropper : MonoBehaviour
{
    public bool m_Horizontal;

    void LateUpdate()
    {
        Texture texture = GetTexture();

        if (texture == null)
        {
            return;
        }

        float width = texture.width;
        float height = texture.height;

        float ratio = width / height;
        RectTransform rt = GetComponent<RectTransform>();

        // Horizontal keeps the height and sets width to height times ratio; otherwise height
        // becomes width over ratio, so a 200x100 texture at height 50 gets width 100.
        if (m_Horizontal)
        {
            rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rt.rect.height * ratio);
        }
        else
        {
            rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rt.rect.width / ratio);
        }
    }

    Texture GetTexture()
    {
        Image image = GetComponent<Image>();
        if (image != null && image.sprite != null)
        {
            return image.sprite.texture;
        }

        RawImage rawImage = GetComponent<RawImage>();
        if (rawImage != null)
        {
            return rawImage.texture;
        }

        return null;
    }
}
