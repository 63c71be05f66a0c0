using UnityEngine;

// Basic water script - needs a tiling (repeating) texture to scroll along 
// X and Z axis.
// Required: Water material with a tiling water-like texture,
namespace UnityStandardAssets.Water
{
    /// <summary>
    /// Also runs in the editor. It writes to the shared material, so every renderer using it
    /// scrolls together.
    /// </summary>
    [ExecuteInEditMode]
    public class WaterBasic : MonoBehaviour
    {
        private void Update()
        {
            Renderer r = GetComponent<Renderer>();
            if (!r)
                return;

            Material sharedMaterial = r.sharedMaterial;
            if (!sharedMaterial)
                return;

            Vector4 waveSpeed = sharedMaterial.GetVector("WaveSpeed");
            var waveScale = sharedMaterial.GetFloat("_WaveScale");
            float t = Time.time/20.0f;
            Vector4 offset = waveSpeed * (t * waveScale);
            // Wraps each component into [0, 1), so 2.3 becomes 0.3. Offsets stay small however
            // long the game runs.
            var offsetClamped = new Vector4(Mathf.Repeat(offset.x, 1.0f), Mathf.Repeat(offset.y, 1.0f), Mathf.Repeat(offset.z, 1.0f), Mathf.Repeat(offset.w, 1.0f));
            sharedMaterial.SetVector("_WaveOffset", offsetClamped);
        }
    }
}
