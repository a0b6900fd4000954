using UnityEngine;

/// <summary>
/// Applies this scene's sky and flat ambient light when the scene starts.
/// </summary>
public class desert : MonoBehaviour
{
    public Material sky;

    // Start is called before the first frame update
    void Start()
    {
        RenderSettings.skybox = sky;
        RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Flat;
        RenderSettings.ambientIntensity = 1.0f;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
