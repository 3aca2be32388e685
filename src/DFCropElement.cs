/*
 * Draws the rtCrop region of a texture scaled to fill rect, clipping an offset, enlarged copy
 * inside a GUI group.
 */
using UnityEngine;

public class DFCropElement : DFElement
{
    Rect rtCrop;
    public DFCropElement(DFGUI.LayOut layout, Rect rect, Rect rtCrop, string imageName, delClicked function=null) : base(layout, rect, imageName, function)
    {
        this.rtCrop = rtCrop;
    }
    protected override void DrawMe()
    {
        if (texture == null)
            return;

        // rtCrop width and height act as right and bottom edges: x 50, width 150 and a 100-wide
        // rect give ratio 1, so pixels 50 to 150 fill the group.
        float w_ratio = rect.width / (rtCrop.width - rtCrop.x);
        float h_ratio = rect.height / (rtCrop.height - rtCrop.y);

        GUI.BeginGroup(rect);
        GUI.DrawTexture(new Rect(-rtCrop.x * w_ratio, -rtCrop.y * h_ratio, texture.width * w_ratio, texture.height * h_ratio), texture);
        GUI.EndGroup();

        
    }
}
