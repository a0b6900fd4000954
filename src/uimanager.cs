using UnityEngine;

public class uimanager : MonoBehaviour
{
    public static uimanager instance;
    public GameObject waveTwo;

    void Awake()
    {
        instance = this;
    }
}
