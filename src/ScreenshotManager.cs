using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Klasa odgovorna za skrinsotovnaje
/// </summary>
public class ScreenshotManager : MonoBehaviour {

    public Image framed;

    // The shown shot; its sprite and texture are freed when the next shot replaces it.
    Sprite shot;

    /// <summary>
    /// Javna funkcija koja se poziva komandom
    /// </summary>
    public void takePicture()
    {  
        // The coroutine is needed so the capture can wait for the end of the frame before reading
        // the screen.
        StartCoroutine( UploadPNG() );
    }

    /// <summary>
    /// snima se slika, postavlja se u polje framed i
    /// snima se u persistentDataPath
    /// </summary>

    private IEnumerator UploadPNG() 
    {
        // We should only read the screen after all rendering is complete
        yield return new WaitForEndOfFrame();
        //
        // We might want to rather use different methods available in Unity, depending on platform
        // Below is the simplest option but might not be fast enough if the image is bigger than
        // 2048x2048! When done at specific moments there is no issue but otherwise it would impact fps
        //
        // Caching, Shader replacement, Image effects (like blur), Secondary Cameras and custom Graphic API commands are not captured by the screen grab.
        // Also changing the screen resolution won't give the expected results, since screen is simply upscaled by the hardware.
        // So a full screen color grab in 4:3 aspect ratio will give black bars if aspect setting is different
        //

        /// <summary>
        /// sirina ekrana
        /// </summary>
        int width = Screen.width;
        /// <summary>
        /// visina ekrana
        /// </summary>
        int height = Screen.height;
        // The crop is 70% by 78% of the screen, and x and y are the leftover margins. At 1920x1080
        // this gives w=1344, h=842, x=576 and y=238.
        int w = (int)(width*0.7f);
        int h = (int)(height*0.78f);
        int x = width - w;
        int y = height - h;

        /// <summary>
        /// textura koja kasnije postaje slika
        /// </summary>
        var tex = new Texture2D(w, h, TextureFormat.RGB24, false);

        /// <summary>
        /// Cita sa trenutnog framebuffer-a
        /// </summary>
        tex.ReadPixels(new Rect(x / 2,(int)(y / 1.5), w, h), 0, 0);
        /// <summary>
        /// primenjuje se teksturana sliku sa ekrana
        /// </summary>
        tex.Apply();


        /// <summary>
        /// slika se pretvara u PNG fajl
        /// </summary>
        byte[] bytes = tex.EncodeToPNG();
        /// <summary>
        /// PNG sa ekrana upisuje se u Application.persistentDataPath kao temp.png
        /// </summary>

         File.WriteAllBytes(Application.persistentDataPath + "/temp.png", bytes);
      
        /// <summary>
        /// ubacuje se iz textre u sprite
        /// </summary>
        Sprite sp = Sprite.Create(tex, new Rect(0, 0, tex.width,tex.height), new Vector2(0, 0));
        /// <summary>
        /// prikazuje se sprite
        /// </summary>
        framed.sprite = sp;
        if (shot != null)
        {
            Destroy(shot.texture);
            Destroy(shot);
        }
        shot = sp;

        // The shutter plays only after the sprite has been shown in framed.
        AudioManager.PlayShutter();
        

    }
    

}
