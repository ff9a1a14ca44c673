/*
 * Each Switch call flips between two skybox materials, relabels the button to match, then
 * re-renders the reflection probe.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkyboxController : MonoBehaviour
{
    public Material originalCubemap;
    public Material blurredCubemap;
    public ReflectionProbe reflectionProbe;
    public Text switchButtonText;

    bool blurred = false;

    public void Switch()
    {
        blurred = !blurred;
        if (blurred)
        {
            RenderSettings.skybox = blurredCubemap;
            switchButtonText.text = "Blurred cubemap";
        }
        else
        {
            RenderSettings.skybox = originalCubemap;
            switchButtonText.text = "Original cubemap";
        }

        // Re-rendering afterwards makes reflections pick up the new sky.
        reflectionProbe.RenderProbe();
    }
}
