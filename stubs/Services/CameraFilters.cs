// Stand-in for Camera Filter Pack image effects (plug-in, not rebuilt): components with the fields the game sets; nothing is drawn.
using UnityEngine;

public class CameraFilterPack_FX_Spot : MonoBehaviour
{
    public float Radius = 0.7f;
}

public class CameraFilterPack_Color_GrayScale : MonoBehaviour
{
}

public class CameraFilterPack_Edge_Sobel : MonoBehaviour
{
}

public class CameraFilterPack_Edge_Neon : MonoBehaviour
{
}

public class CameraFilterPack_Edge_Golden : MonoBehaviour
{
}

public class CameraFilterPack_Drawing_BluePrint : MonoBehaviour
{
    public void SetColor(int index)
    {
    }
}
