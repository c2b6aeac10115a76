/*
 * Shows a child's photo. The girl or boy placeholder texture is enabled by Sex, and when Url is an
 * http address the picture is downloaded. It is drawn through a mask-clip material that reuses the
 * placeholder's alpha texture. That material is created per load and destroyed when replaced or
 * when this component is destroyed.
 */
using UnityEngine;

public class UIChildPhoto : MonoBehaviour {

    public string Sex;
    public string Url; 

    private Material maskClipMaterialCache;

    void Start()
    {
        Initial();
        QueryChildPhoto();
    }

    void OnDestroy()
    {
        if (maskClipMaterialCache != null)
            Destroy(maskClipMaterialCache);
    }

    protected virtual void Initial()
    {
        // "F" picks the girl texture; any other value, including null, picks the boy one.
        if (Sex == "F")
        {
            GetComponentInChildren<UIGirlChildPhoto>().gameObject.GetComponent<UITexture>().enabled = true;
            GetComponentInChildren<UIBoyChildPhoto>().gameObject.GetComponent<UITexture>().enabled = false;
        }
        else
        {
            GetComponentInChildren<UIGirlChildPhoto>().gameObject.GetComponent<UITexture>().enabled = false;
            GetComponentInChildren<UIBoyChildPhoto>().gameObject.GetComponent<UITexture>().enabled = true;
        }
    }

    private UITexture SexPhoto()
    {
        if (Sex == "F")
        {
            return GetComponentInChildren<UIGirlChildPhoto>().gameObject.GetComponent<UITexture>();            
        }
        return GetComponentInChildren<UIBoyChildPhoto>().gameObject.GetComponent<UITexture>();
    }

    private void OnChildPhotoLoadedSuccess(Texture2D image)
    {        
        // Unity reports a destroyed component as null, so a download that finishes after this
        // object is gone is ignored.
        if (this == null)
        {
            return;
        }

        var sexPhoto = SexPhoto();
        if (sexPhoto == null)
        {
            return;
        }        

        var material = maskClipMaterial;
        material.SetTexture("_MainTex", image);
        material.SetTexture("_AlphaTex", sexPhoto.material.GetTexture("_AlphaTex"));
        sexPhoto.material = material;
    }

    private void QueryChildPhoto()
    {        
        if (Url.StartsWith("http://"))
        {            
            var loader = WwwTextureBackgroindLoader.Create();            
            loader.Setup.BaseUrl = Url;
            loader.Setup.IsUsedMemoryCache = true;            
            loader.OnLoadedFinish += OnChildPhotoLoadedSuccess;
            loader.Ready();
        }        
    }

    private Material maskClipMaterial
    {
        get
        {
            // Each read destroys and replaces the previous material, so it should be read only
            // once per load.
            if (maskClipMaterialCache != null)
            {                                
                Object.Destroy(maskClipMaterialCache);
            }

            maskClipMaterialCache = new Material(Shader.Find("Custom/Custom - MaskClipShader (AlphaClip)"));
            return maskClipMaterialCache;
        }
    }
}
