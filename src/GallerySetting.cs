/*
 * Lazily creates one shared GallerySetting and reads galleryCount from the
 * Config/GallerySettingConfig text resource only when GameState.Instance.isDebugPlayerState is
 * set; otherwise ReadGallerySettingConfig must be called first.
 */
using System.IO;
using UnityEngine;

public class GallerySetting {

    private static GallerySetting instance;

    public int galleryCount;

    public string[] galleryInfo;

    public static GallerySetting Instance {
        get {
            if (instance == null) {
                instance = new GallerySetting();
                if (GameState.Instance.isDebugPlayerState) {
                    instance.ReadGallerySettingConfig();
                }
            }
            return instance;
        }
    }

    public void ReadGallerySettingConfig() {
        TextAsset textAsset = (TextAsset)Resources.Load("Config/GallerySettingConfig");
        StringReader stringReader = new StringReader(textAsset.text);

        // The first and third lines are skipped, and the second must be a plain integer or
        // int.Parse throws.
        stringReader.ReadLine();
        galleryCount = int.Parse(stringReader.ReadLine());
        stringReader.ReadLine();
    }
    
}
