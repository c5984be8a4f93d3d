/*
 * Static helpers that turn a pixel rectangle, measured down from the texture's top-left, into
 * material tiling and offset. They write the results into caller-supplied ref vectors. GetUVFromID
 * and GetUVFrom build the rectangle from a grid cell, GetUVFrom adding a pixel origin, and defer
 * to GetUVFromRect. ConvertRectToUV does the same maths from an explicit size.
 */
using UnityEngine;

public class UVCutter : MonoBehaviour {

    public static void GetUVFromID(Texture2D texture, int col, int row, float width, float height, ref Vector2 tiling, ref Vector2 offset)
    {
        // Column 2, row 1 of 32×32 cells gives rect (64, 32, 32, 32).
        Rect rect = new Rect(col * width, row * height, width, height);

        GetUVFromRect(texture, rect, ref tiling, ref offset);
    }

    public static void GetUVFrom(Texture2D texture, int offsetX, int offsetY, int col, int row, float width, float height, ref Vector2 tiling, ref Vector2 offset)
    {
        Rect rect = new Rect(offsetX + col * width, offsetY + row * height, width, height);

        GetUVFromRect(texture, rect, ref tiling, ref offset);
    }

    public static void GetUVFromRect(Texture2D texture, Rect rect, ref Vector2 tiling, ref Vector2 offset)
    {
        float startX = rect.x / texture.width;
        float startY = rect.y / texture.height;
        float endX = startX + rect.width / texture.width;
        float endY = startY + rect.height / texture.height;

        // Tiling reduces to rect size divided by texture size.
        tiling.x = endX - startX;
        tiling.y = endY - startY;

        offset.x = startX;
        // This flips y to Unity's bottom-up UV origin. For a 256-high texture with rect y 64 and
        // height 64, offset.y = (256 − 64 − 64) / 256 = 0.5.
        offset.y = (texture.height - rect.y - rect.height) / texture.height;
    }

    public static void ConvertRectToUV(Rect rect, Vector2 textureSize, ref Vector2 tiling, ref Vector2 offset)
    {
        float startX = rect.x / textureSize.x;
        float startY = rect.y / textureSize.y;
        float endX = startX + rect.width / textureSize.x;
        float endY = startY + rect.height / textureSize.y;

        tiling.x = endX - startX;
        tiling.y = endY - startY;

        offset.x = startX;
        offset.y = (textureSize.y - rect.y - rect.height) / textureSize.y;
    }
}
