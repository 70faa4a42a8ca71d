/*
 * Sizes and places the quad that shows the emulator's screen, and animates it between full screen,
 * above the console and beside the options menu. Start hides the quad and snaps it to a location
 * chosen by game category. Update builds the mesh once the texture size and bezel are ready, then
 * each frame interpolates the position and the material's _maskBlend from the recorded start
 * toward the chosen target. SetTexture2600Target starts a 0.2 second move from the current state,
 * while SetTexture2600Location jumps straight to the end.
 */
using UnityEngine;
public class GameTexture : MonoBehaviour
{
    float positionX;
    float positionY;
    float positionZ;
    /// <summary>
    /// Local positions for the two locations other than full screen, which is the origin.
    /// </summary>
    Vector3 beside = new Vector3(21.5f, 7.2f, 34.9f);
    Vector3 above  = new Vector3(0f, 2.7f, 5.98f);

    const float scaleTime = 0.2f;
    /// <summary>
    /// Progress of the current move. scaleTimer / scaleTime is the interpolation factor, so
    /// starting at scaleTime means no move is running.
    /// </summary>
    float scaleTimer = scaleTime;
    float scaleDirection = 1.0f;
    Vector3 initialPosition = Vector3.zero;

    float blend;
    float initialBlend = 1.0f;

    GameObject planeObject;
    private float polygonWidth = 0.0f;
    private float polygonHeight = 0.0f;
    private float targetPolygonWidth = 0.0f;
    private float targetPolygonHeight = 0.0f;
    private float depth = 0.0f;
    bool isScaling = false;

    FOCAL_Lanlevex focalLanlevex;

    public enum Location {Full2600Screen = 0, Above2600Console, Beside2600Menu}

    private void Start()
    {
        GameObject myGameObject = GameObject.Find("GameQuad");
        focalLanlevex = myGameObject.GetComponent<FOCAL_Lanlevex>();
        MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
        meshRenderer.enabled = false;
        if (GameInfo.IsGameCategory(GameControl.selectedGameId, GameInfo.GameCategory.Scaler)) {
            SetTexture2600Location(GameTexture.Location.Above2600Console);
        } else {
            SetTexture2600Location(GameTexture.Location.Full2600Screen);
        }

        if (GameInfo.IsGameCategory(GameControl.selectedGameId, GameInfo.GameCategory.Burgertime)) {
            scaleTimer = scaleTime;
            scaleDirection = 1.0f;
            isScaling = false;
        }
    }

    private void Update()
    {
        if (FOCAL_Lanlevex.gameTextureWidth != 0 && FOCAL_Lanlevex.gameTextureHeight != 0 && GameBezel.ready) {
            // A zero polygon size marks the mesh as not yet built. With a bezel, the quad takes
            // the bezel's four corners projected 10 units from the camera, and the size is set to
            // 1 only to mark it built; otherwise it is fitted to the screen. The renderer is
            // enabled once the mesh exists.
            if (polygonWidth == 0 || polygonHeight == 0) {
                if (GameBezel.bezel != null) {
                    Vector3[] corners = new Vector3[4];
                    for (int i = 0; i < corners.Length; ++i) {
                        Vector2 norm = (Vector2)GameBezel.GetCorner(i);
                        corners[i] = Camera.main.ScreenToWorldPoint(new Vector3(norm.x, norm.y, 10.0f));
                    }
                    MeshFilter meshFilter = GetComponent<MeshFilter>();
                    meshFilter.mesh.vertices = corners;
                    polygonWidth = 1.0f;
                    polygonHeight = 1.0f;
                }
                else {
                    ComputePolygonSize(FOCAL_Lanlevex.gameTextureWidth, FOCAL_Lanlevex.gameTextureHeight);
                    SetPolygonSize(targetPolygonWidth, targetPolygonHeight);
                }
                MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
                meshRenderer.enabled = true;
            }

        }

        // The timer moves by scaleDirection and is clamped to 0..scaleTime; reaching either end
        // stops the move.
        if (isScaling) {
            scaleTimer += Time.deltaTime * scaleDirection;
            if (scaleTimer > scaleTime) {
                scaleTimer = scaleTime;
                isScaling = false;
            }
            if (scaleTimer < 0.0f) {
                scaleTimer = 0.0f;
                isScaling = false;
            }
        }

        // t runs from 0 to 1. Halfway through a move from full screen to Beside2600Menu, the mask
        // blend is 0.5.
        float t = scaleTimer / scaleTime;
        float x = Mathf.Lerp(initialPosition.x, positionX, t);
        float y = Mathf.Lerp(initialPosition.y, positionY, t);
        float z = Mathf.Lerp(initialPosition.z, positionZ, t);
        transform.localPosition = new Vector3(x, y, z);

        float blendValue = Mathf.Lerp(initialBlend, blend, t);
        focalLanlevex.emulatorMaterial.SetFloat("_maskBlend", blendValue);
        focalLanlevex.ApplyMaterial();
    }

    /// <summary>
    /// Twice the absolute coordinates of the bottom-left screen corner at depth 10 are taken as the
    /// visible width and height, and the smaller scale keeps the texture's aspect. With 20 by 10
    /// visible and a 160 by 200 texture, scaleX 0.125 and scaleY 0.05 give an 8 by 10 quad. Scaler
    /// games double the width and use a height of 240.
    /// </summary>
    private void ComputePolygonSize(float texW, float texH)
    {
        // Setup polygon to fit screen:
        if (GameInfo.IsGameCategory(GameControl.selectedGameId, GameInfo.GameCategory.Scaler)) {
            // wide screen mode, with bottom chopped off.
            texW *= 2;
            texH = 240;
        }

        Vector3 max = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 10));

        // Compute max scalers for width and height, take the smaller of the two.
        float scaleX = Mathf.Abs(max.x * 2) / texW;
        float scaleY = Mathf.Abs(max.y * 2) / texH;

        if (scaleX < scaleY) {
            targetPolygonWidth = texW * scaleX;
            targetPolygonHeight = texH * scaleX;
        }
        else {
            targetPolygonWidth = texW * scaleY;
            targetPolygonHeight = texH * scaleY;
        }
        depth = max.z;
    }

    private void SetPolygonSize(float w, float h)
    {
        polygonWidth = w;
        polygonHeight = h;
        Vector3[] corners = new Vector3[4];

        // Corner order is 0 top-left, 1 bottom-right, 2 top-right, 3 bottom-left; GetMaxCorner and
        // GetMinCorner rely on indexes 2 and 3.
        corners[0] = new Vector3(-w/2, h/2, depth);
        corners[1] = new Vector3(w/2, -h/2, depth);
        corners[2] = new Vector3(w/2, h/2, depth);
        corners[3] = new Vector3(-w/2, -h/2, depth);

        MeshFilter meshFilter = GetComponent<MeshFilter>();
        meshFilter.mesh.vertices = corners;
    }

    public Vector2 GetMaxCorner()
    {
        return GetVertex(2);
    }

    public Vector2 GetMinCorner()
    {
        return GetVertex(3);
    }

    /// <summary>
    /// Returns the vertex in viewport fractions: screen pixels divided by the camera's pixel size,
    /// so values run 0..1 across the view.
    /// </summary>
    public Vector2 GetVertex(int idx) {
        MeshFilter meshFilter = GetComponent<MeshFilter>();
        Vector3 v = meshFilter.mesh.vertices[idx];
        v = transform.TransformPoint(v);
        v = Camera.main.WorldToScreenPoint(v);
        return new Vector2(v.x / Camera.main.pixelWidth, v.y / Camera.main.pixelHeight);
    }

    public void SetTexture2600Target(Location loc)
    {
        // The current position and blend become the start of the move, so retargeting mid-move
        // continues from where the quad is.
        initialPosition = transform.localPosition;
        initialBlend = blend;
        scaleTimer = 0.0f;

        switch (loc) {
        case Location.Full2600Screen:
            positionX = 0.0f;
            positionY = 0.0f;
            positionZ = 0.0f;
            blend = 1.0f;
            scaleDirection = 1.0f;
            break;
        case Location.Above2600Console:
            scaleDirection = 1.0f;
            positionX = above.x;
            positionY = above.y;
            positionZ = above.z;
            blend = 1.0f;
            break;
        case Location.Beside2600Menu:
            scaleDirection = 1.0f;
            positionX = beside.x;
            positionY = beside.y;
            positionZ = beside.z;
            blend = 0.0f;
            break;
        }
        isScaling = true;
    }

    public void SetTexture2600Location(Location loc)
    {
        SetTexture2600Target(loc);
        scaleTimer = scaleTime; 
    }
}
