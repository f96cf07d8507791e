// Stand-in for the TextureScale community helper (served by no registry): a bilinear resize of a
// texture's pixels, written from its one caller, GirlClass.SaveGirl.
using UnityEngine;

public static class TextureScale
{
    public static void Bilinear(Texture2D tex, int newWidth, int newHeight)
    {
        Color[] source = tex.GetPixels();
        int width = tex.width, height = tex.height;
        Color[] result = new Color[newWidth * newHeight];
        float ratioX = newWidth > 1 ? (width - 1f) / (newWidth - 1f) : 0;
        float ratioY = newHeight > 1 ? (height - 1f) / (newHeight - 1f) : 0;
        for (int y = 0; y < newHeight; y++)
        {
            int y0 = (int)(y * ratioY), y1 = System.Math.Min(y0 + 1, height - 1);
            float fy = y * ratioY - y0;
            for (int x = 0; x < newWidth; x++)
            {
                int x0 = (int)(x * ratioX), x1 = System.Math.Min(x0 + 1, width - 1);
                float fx = x * ratioX - x0;
                Color top = Mix(source[y0 * width + x0], source[y0 * width + x1], fx);
                Color bottom = Mix(source[y1 * width + x0], source[y1 * width + x1], fx);
                result[y * newWidth + x] = Mix(top, bottom, fy);
            }
        }
        tex.Resize(newWidth, newHeight);
        tex.SetPixels(result);
        tex.Apply();
    }

    static Color Mix(Color a, Color b, float t)
    {
        return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
    }
}
