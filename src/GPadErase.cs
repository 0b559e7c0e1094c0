using UnityEngine;

public class GPadErase : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // This sprite is hidden on devices without touch input.
        if (!Input.touchSupported) GetComponent<SpriteRenderer>().enabled = false;
    }
}
