/*
 * Renders the main camera off-screen at a fixed resolution and writes the frame as a PNG under
 * Application.dataPath. A shot is requested either by TakeHiResShot, which only sets a flag, or by
 * pressing K. LateUpdate then captures in that same frame, after the other updates have run, and
 * clears the flag.
 */
using System;
using System.IO;
using UnityEngine;

public class screenshot_ : MonoBehaviour
{
    private bool takeHiResShot = false;

    public int resWidth = 2550;
    /// <summary>
    /// The capture size does not depend on the screen; 2550 by 3300 gives a file named
    /// "&lt;timestamp&gt;_2550x3300.png".
    /// </summary>
    public int resHeight = 3300;

    public static string ScreenShotName(int width, int height)
    {

        // The milliseconds keep two shots within the same second apart.
        return string.Format("{0}/{3}_{1}x{2}.png",
                             Application.dataPath,
                             width, height,
                             System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss-fff"));
    }

    public void TakeHiResShot()
    {
        takeHiResShot = true;
    }

    void LateUpdate()
    {
        // The |= keeps a request already made by TakeHiResShot; the key can only add one.
        takeHiResShot |= Input.GetKeyDown(KeyCode.K);
        if (takeHiResShot)
        {
            RenderTexture rt = new RenderTexture(resWidth, resHeight, 24);
            Camera.main.targetTexture = rt;
            Texture2D screenShot = new Texture2D(resWidth, resHeight, TextureFormat.RGB24, false);
            // Camera.main must exist; the camera renders once into rt, which is then made active
            // so that ReadPixels copies from it.
            Camera.main.Render();
            RenderTexture.active = rt;
            screenShot.ReadPixels(new Rect(0, 0, resWidth, resHeight), 0, 0);
            Camera.main.targetTexture = null;
            RenderTexture.active = null; // added to avoid errors
            // Both textures are freed every shot.
            Destroy(rt);
            byte[] bytes = screenShot.EncodeToPNG();
            Destroy(screenShot);
            string filename = ScreenShotName(resWidth, resHeight);
            System.IO.File.WriteAllBytes(filename, bytes);
            Debug.Log(string.Format("Took screenshot to: {0}", filename));
            takeHiResShot = false;
        }
    }
}
