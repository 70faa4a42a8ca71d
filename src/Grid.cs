/*
 * Builds and animates a scrolling background with three parts: two tilted planes of grid-line
 * quads, fading "blob" highlights that travel along those lines, and a field of falling, spinning
 * cubes. Update runs Initialize once, then UpdateGrid on each later frame, so every piece exists
 * before anything moves. UpdateGrid scrolls the horizontal lines of both planes, then runs
 * UpdateBlob for each blob and UpdateCube for each cube, and finally refreshes _ScreenHeight on
 * every line material. Blobs share the line arrays: SpawnBlob picks a plane, a track line and a
 * direction, and UpdateBlob reads the live line positions each frame to place and fade its four
 * quads.
 */
using UnityEngine;

//
// Grrrrrrid!
//
public class Grid : MonoBehaviour
{
    private const int totalBlobs = 25;      // Total number of blobs that can be on the grid at once
    private const int totalCubes = 20;      // Total number of cubes (that leave the grid) out there
    private const float xLines = 16;        // Number of horizontal lines between bottom and top
    private const float yLines = 10;        // Number of vertical lines between left and right sides
    private const float xSpan = 80;         // Length of horizontal lines
    private const float ySpan = 30;         // Length of vertical lines
    /// <summary>
    /// With the values above this is 80 / 16 = 5 units, the x step between vertical lines built in
    /// Initialize.
    /// </summary>
    private const float xSpacing = xSpan / xLines;  // Spacing between vertical lines
    /// <summary>
    /// 30 / 10 = 3 units, the y step between horizontal lines built in Initialize.
    /// </summary>
    private const float ySpacing = ySpan / yLines;  // Spacing between horizontal lines
    private const float scrollSpeed = 0.9f;   // Speed at which grid scrolls
    private const float gridPlaneY = 8.5f;    // Locational offset of the entire grid plane pair
    private const float gridPlaneAngle = 338f;  // Pitch-forward angle from horizontal of grid pair
    private const float blobLengthMin = 20;    // Shortest possible blob
    private const float blobLengthMax = 28;   // Longest possible blob
    private const float blobBreadth = 15;     // Thickness of blobs
    private const float blobSpawnTimeMin = 0.5f; // Shortest amount of time before spawn attempt
    private const float blobSpawnTimeMax = 1.5f; // Longest amount of time before spawn attempt
    private const float blobXSpeedMin = 1.4f;     // Slowest horizontal travel speed of blob
    /// <summary>
    /// Evaluates to 3 * 3 / 5 = 1.8, so horizontal blobs move at 1.4 to 1.8 units per second before
    /// SpawnBlob may negate the speed.
    /// </summary>
    private const float blobXSpeedMax = ySpacing * 3 / 5;     // Fastest horizontal travel speed of blob
    private const float blobZSpeedMin = 1.2f;     // Slowest vertical travel speed of blob
    /// <summary>
    /// Evaluates to 5 * 3 / 5 = 3, so vertical blobs move at 1.2 to 3 units per second.
    /// </summary>
    private const float blobZSpeedMax = xSpacing * 3 / 5;     // Fastest vertical travel speed of blob
    private const float blobLifeMin = 4;    // Minimum time (seconds) a blob can live before it begins to fade
    private const float blobLifeMax = 8;    // Maximun time (seconds) a blob can live before it beings to fade
    /// <summary>
    /// Alpha changes by this much per second, so a blob goes from 0 to 1, or back, in one second.
    /// </summary>
    private const float blobFadeRate = 1;   // Speed at which blobs fade % per second
    /// <summary>
    /// Ten lines at 3-unit spacing cover exactly the 30-unit ySpan that UpdateGrid wraps lines
    /// over.
    /// </summary>
    private const int hTotalLines = 10;           // Def. horizontal lines on the bottom plane
    /// <summary>
    /// Seventeen lines at 5-unit spacing give x = -40 to 40, both ends of the 80-unit xSpan.
    /// </summary>
    private const int vTotalLines = 17;           // Def. vertical lines on the bottom plane

	// Initialize/set the background
	public GameObject cubePrefab;
	public Color gridLineColor;
    /// <summary>
    /// Assigned to every line quad in MakeGridQuad; reading renderer.material afterwards gives each
    /// quad its own instance, so _ScreenHeight is set per line.
    /// </summary>
    public Material gridLineMat;
    /// <summary>
    /// Blob quads use this material, and SpawnBlob and UpdateBlob write the _Color alpha on each
    /// quad's own instance.
    /// </summary>
    public Material gridBlobMat;
    private int backgroundLayerId;
    /// <summary>
    /// Stays false until Initialize has built everything; Update checks it before any animation
    /// runs.
    /// </summary>
    private bool isReady = false;
    private GameObject topPlane;
    private GameObject bottomPlane;
    private GameObject cubeContainer;
    /// <summary>
    /// Index order follows creation order, not y order, and scrolling changes the lines' positions
    /// but never their place in the array.
    /// </summary>
    private GridLine[] hUpperGridLines = new GridLine[hTotalLines];
    private GridLine[] vUpperGridLines = new GridLine[vTotalLines];
    private GridLine[] hLowerGridLines = new GridLine[hTotalLines];
    private GridLine[] vLowerGridLines = new GridLine[vTotalLines];
    /// <summary>
    /// Fixed pool of blobs; each one is recycled through spawn, fade-in, fade-out and hide rather
    /// than created again.
    /// </summary>
    private Blob[] blobs = new Blob[totalBlobs];
    private BGCube[] cubes = new BGCube[totalCubes];

    public Grid () : base ()
    {
    }

    // 
    //
    //   UNITY MONOBEHAVIOUR METHODS
    //
    // 
    private void Initialize ()
    {
        // Layer for the planes, line quads and blob quads; NameToLayer returns -1 if no layer has
        // that name.
        backgroundLayerId = LayerMask.NameToLayer("Background");

        // Create upper and lower planes
        topPlane = new GameObject();
        topPlane.name = "Top Grid Plane";
        topPlane.layer = backgroundLayerId;
        bottomPlane = new GameObject();
        bottomPlane.name = "Bottom Grid Plane";
        bottomPlane.layer = backgroundLayerId;

        // Create grid lines
        float y = 0.0f;
        // Lines are laid outward from y = 0: upward in 3-unit steps until y passes blobBreadth,
        // then downward from -3. With 10 lines this gives 0, 3, 6, 9, 12, 15, then -3, -6, -9,
        // -12.
        float yInc = ySpacing;
        for (int i = 0; i < hTotalLines; i++)
        {
            // Create new grid lines
            hUpperGridLines[i] = new GridLine();
            hLowerGridLines[i] = new GridLine();

            // Construct meshes and set them to position
            GameObject go;
            // Each plane gets its own quad at the same local y, so the two planes carry matching
            // grids.
            go = CreateHorizontalGridLine(true);
            hUpperGridLines[i].renderer = go.GetComponent<MeshRenderer>();
            Vector3 pos = go.transform.localPosition;
            pos.y = y;
            go.transform.localPosition = pos;
            hUpperGridLines[i].lineObject = go;
            go = CreateHorizontalGridLine(false);
            hLowerGridLines[i].renderer = go.GetComponent<MeshRenderer>();
            pos = go.transform.localPosition;
            pos.y = y;
            go.transform.localPosition = pos;
            hLowerGridLines[i].lineObject = go;

            y += yInc;
            // Once the upward run passes 15, the counter restarts just below zero and counts down,
            // so no y value is used twice.
            if (y > blobBreadth)
            {
                y = -ySpacing;
                yInc = -yInc;
            }
        }
        float x = 0.0f;
        // Same outward scheme on x with 5-unit steps: 0 to 40 for the first nine lines, then -5 to
        // -40 for the other eight, turning once x passes xSpan / 2.
        float xInc = xSpacing;
        for (int i = 0; i < vTotalLines; i++)
        {
            vUpperGridLines[i] = new GridLine();
            vLowerGridLines[i] = new GridLine();

            GameObject go;
            go = CreateVerticalGridLine(true);
            vUpperGridLines[i].renderer = go.GetComponent<MeshRenderer>();
            Vector3 pos = go.transform.localPosition;
            pos.x = x;
            go.transform.localPosition = pos;
            vUpperGridLines[i].lineObject = go;
            go = CreateVerticalGridLine(false);
            vLowerGridLines[i].renderer = go.GetComponent<MeshRenderer>();
            pos = go.transform.localPosition;
            pos.x = x;
            go.transform.localPosition = pos;
            vLowerGridLines[i].lineObject = go;


            x += xInc;
            if (x > xSpan / 2)
            {
                x = -xSpacing;
                xInc = -xInc;
            }
        }

        // Create walkers
        for (int i = 0; i < totalBlobs; i++)
        {
            // Each blob starts hidden with a random spawn delay, so blobs appear one by one after
            // the grid starts running.
            blobs[i] = CreateBlob();
        }

        // Create cubes
        cubeContainer = new GameObject();
        cubeContainer.name = "Cube Container";
        // Cubes use a separate layer from the grid planes, and each cube copies it in the loop
        // below.
        cubeContainer.layer = LayerMask.NameToLayer("NearBackground");
        for (int i = 0; i < totalCubes; i++)
        {
            BGCube cube = new BGCube();
            // cubePrefab must be assigned, because each cube is an instance of it.
            GameObject go = (GameObject)Instantiate(cubePrefab);
            cubes[i] = cube;
            cubes[i].gameObject = go;
            go.layer = cubeContainer.layer;
            go.name = "Cube " + i;
            // Parenting happens before the local position and rotation are written, so those
            // values are relative to the container.
            go.transform.SetParent(cubeContainer.transform, false);
            // x and y start anywhere in -10 to 10, the same box UpdateCube recycles cubes within.
            Vector3 pos = new Vector3(Random.Range(-yLines,yLines), Random.Range(-yLines,yLines), 0);
            go.transform.localPosition = pos;
            // Integer arguments select Random.Range's int overload, so the starting angles are
            // whole degrees from 0 to 359.
            Vector3 rot = new Vector3(Random.Range(0, 360), Random.Range(0, 360), 0);
            go.transform.localRotation = Quaternion.Euler(rot);
            // Per-cube spin of 30 to 50 degrees per second about y and z, and a fall speed of 0.5
            // to 1.5 units per second; UpdateCube reads all three.
            cube.zRot = Random.Range(30f, 50f);
            cube.yRot = Random.Range(30f, 50f);
            cube.ySpeed = Random.Range(0.5f, 1.5f);
        }

        // The planes are rotated and moved only after all lines are built. CreateVerticalGridLine
        // keeps world position when parenting, and its offset comes out right only while the
        // planes sit at the origin with no rotation.
        topPlane.transform.localRotation = Quaternion.Euler(290, 0, 180);
        topPlane.transform.localPosition = new Vector3(0, gridPlaneY, 35);
        bottomPlane.transform.localRotation = Quaternion.Euler(290, 180, 0);
        bottomPlane.transform.localPosition = new Vector3(0, -gridPlaneY, 35);

        isReady = true;
    }
    void Update()
    {
        // isReady is set only at the end of Initialize, and this frame returns without animating.
        if (isReady == false)
        {
            Initialize();
            return;
        }
        UpdateGrid();
    }
	// Update is called once per frame
    private void UpdateGrid()
    {
        // Translate upper grid lines downward
        for (int i = 0; i < hTotalLines; i++)
        {
            // Each frame both planes' horizontal lines move down by scrollSpeed * deltaTime;
            // vertical lines never move, so the grid appears to slide along them.
            GridLine gridLine = hUpperGridLines[i];
            Vector3 pos = gridLine.lineObject.transform.localPosition;
            pos.y -= scrollSpeed * Time.deltaTime;
            // A line that drops below -15 jumps up by the full 30-unit span, e.g. y = -15.02
            // becomes 14.98, which keeps the ten 3-unit gaps intact.
            if (pos.y < -ySpan / 2)
            {
                pos.y += ySpan;
            }
            gridLine.lineObject.transform.localPosition = pos;

            gridLine = hLowerGridLines[i];
            pos = gridLine.lineObject.transform.localPosition;
            pos.y -= scrollSpeed * Time.deltaTime;
            if (pos.y < -ySpan / 2)
            {
                pos.y += ySpan;
            }
            gridLine.lineObject.transform.localPosition = pos;
        }

        // Translate blobs
        for (int i = 0; i < blobs.Length; i++)
        {
            // Blobs update after the lines have moved, so they place themselves on this frame's
            // line positions.
            UpdateBlob(blobs[i]);
        }

        // Translate cubes
        for (int i = 0; i < cubes.Length; i++)
        {
            UpdateCube(cubes[i]);
        }
        
        // Hack for current screen height
        MeshRenderer renderer;
        // Every line material gets the current Screen.height each frame, replacing the camera
        // pixel height written once in MakeGridQuad, so a resolution change reaches the shader.
        for (int i = 0; i < hUpperGridLines.Length; i++) {
            renderer = hUpperGridLines[i].lineObject.GetComponent<MeshRenderer>();
            renderer.material.SetFloat("_ScreenHeight", (float)Screen.height);
        }
        for (int i = 0; i < vUpperGridLines.Length; i++) {
            renderer = vUpperGridLines[i].lineObject.GetComponent<MeshRenderer>();
            renderer.material.SetFloat("_ScreenHeight", (float)Screen.height);
        }
        for (int i = 0; i < hLowerGridLines.Length; i++) {
            renderer = hLowerGridLines[i].lineObject.GetComponent<MeshRenderer>();
            renderer.material.SetFloat("_ScreenHeight", (float)Screen.height);
        }
        for (int i = 0; i < vLowerGridLines.Length; i++) {
            renderer = vLowerGridLines[i].lineObject.GetComponent<MeshRenderer>();
            renderer.material.SetFloat("_ScreenHeight", (float)Screen.height);
        }
    }

    /// <summary>
    /// Spins the cube at its own rates and lowers it; once below y = -10 it is put back at y = 10
    /// with a new random x, so the cubes form an endless falling field.
    /// </summary>
    private void UpdateCube(BGCube cube)
    {
        GameObject go = cube.gameObject;

        Vector3 pos = go.transform.localPosition;
        // Rotation is read and written as world Euler angles, while position uses the local frame
        // of the cube container.
        Vector3 rot = go.transform.eulerAngles;
        rot.y += cube.yRot * Time.deltaTime;
        rot.z += cube.zRot * Time.deltaTime;
        pos.y -= cube.ySpeed * Time.deltaTime;
        if (pos.y < -yLines)
        {
            pos.x = Random.Range(-yLines, yLines);
            pos.y = yLines;
        }
        go.transform.localPosition = pos;
        go.transform.eulerAngles = rot;
    }

    /// <summary>
    /// Runs one blob through its cycle: waiting while hidden, fading in while active, fading out
    /// after its life ends, then hiding. It also moves the blob along its track line and places
    /// three crossing quads on the nearest perpendicular lines.
    /// </summary>
    private void UpdateBlob(Blob blob)
    {
        // If blob is not active, wait until its spawn time has elapsed
        if (blob.isActive == false && blob.alpha == 0)
        {
            // A blob counts as waiting only when it is inactive and fully faded; an inactive blob
            // with alpha above 0 is still fading out and falls through to the code below.
            blob.spawnTimer += Time.deltaTime;
            if (blob.spawnTimer >= blob.spawnTime)
            {
                // SpawnBlob resets spawnTimer, so the next wait starts from zero after this blob
                // is later killed.
                SpawnBlob(blob);
            }
            return;
        }

        // Apply fading
        if (blob.isActive)
        {
            // With blobFadeRate 1, fade-in takes one second, and that second counts toward
            // lifeTime because lifeTimer runs from spawn.
            blob.alpha += blobFadeRate * Time.deltaTime;
        }
        else
        {
            blob.alpha -= blobFadeRate * Time.deltaTime;
        }
        if (blob.alpha > 1)
        {
            blob.alpha = 1;
        }
        if (blob.alpha < 0)
        {
            // Reaching zero while fading out hides all four quads; on the next frame the wait
            // branch above takes over.
            blob.alpha = 0;
            KillBlob(blob);
        }

        // Apply movement
        blob.linePos += blob.speed * Time.deltaTime;

        // Apply color
        float dist;
        float fadeStrech = blob.length * 0.3f;
        // Vertical blobs move along y on a vertical line and cross the nearest horizontal lines;
        // the else branch does the same with x and y swapped.
        if (blob.isVertical)
        {
            // The position is taken from the track line every frame; only the coordinate along the
            // line comes from linePos.
            Vector3 pos = blob.trackLine.transform.localPosition;
            pos.y = blob.linePos;
            pos.z += blob.isOnTop ? -0.05f : 0.05f;
            GameObject[] hlines = new GameObject[3];
            // Three slots start at xSpan (80), and after the loop they hold the three lines
            // nearest the blob's position.
            float[] hdists = new float[] { xSpan, xSpan, xSpan };
            for (int i = 0; i < blob.hLines.Length; i++)
            {
                float dist2 = Mathf.Abs(blob.hLines[i].lineObject.transform.localPosition.y - pos.y);
                int mapId = -1;
                float mapDist = xSpan;
                // For each line, the chosen slot is the one with the largest stored distance among
                // those farther than this line, so a closer line always evicts the current worst
                // of the three. The slots are not sorted by distance.
                for (int j = 0; j < 3; j++)
                {
                    if (dist2 < hdists[j])
                    {
                        if (mapId < 0 || (hdists[mapId] < hdists[j]))
                        {
                            mapId = j;
                            mapDist = dist2;
                        }
                    }
                }
                if (mapId >= 0)
                {
                    hlines[mapId] = blob.hLines[i].lineObject;
                    hdists[mapId] = mapDist;
                }
            }
            blob.gameObjects[0].transform.localPosition = pos;
            // The three crossing quads sit at the blob's x and the chosen lines' y, one per slot.
            blob.gameObjects[1].transform.localPosition = new Vector3(pos.x, hlines[0].transform.localPosition.y, pos.z);
            blob.gameObjects[2].transform.localPosition = new Vector3(pos.x, hlines[1].transform.localPosition.y, pos.z);
            blob.gameObjects[3].transform.localPosition = new Vector3(pos.x, hlines[2].transform.localPosition.y, pos.z);
            MeshRenderer mr;
            float trim = 1.0f;
            // Above y = 0 every quad is dimmed by trim, which falls linearly from 1 at y = 0 to 0
            // at y = blobBreadth (15); e.g. y = 6 gives 0.6.
            if (blob.gameObjects[0].transform.localPosition.y > 0)
            {
                trim = 1.0f - (blob.gameObjects[0].transform.localPosition.y / blobBreadth);
            }
            mr = blob.gameObjects[0].GetComponent<MeshRenderer>();
            // The main quad uses the blob's alpha times trim; the crossing quads are further
            // scaled by their distance factor.
            mr.material.SetColor("_Color", new Color(1, 1, 1, blob.alpha * trim));
            mr = blob.gameObjects[1].GetComponent<MeshRenderer>();
            dist = Mathf.Abs(blob.linePos - hlines[0].transform.localPosition.y);
            // dist is capped at half the fade stretch, so the factor 1 - dist / half never goes
            // below zero.
            if (dist > fadeStrech / 2)
            {
                dist = fadeStrech / 2;
            }
            mr.material.SetColor("_Color", new Color(1, 1, 1, blob.alpha * trim * (1 - (dist / (fadeStrech / 2)))));
            mr = blob.gameObjects[2].GetComponent<MeshRenderer>();
            dist = Mathf.Abs(blob.linePos - hlines[1].transform.localPosition.y);
            if (dist > fadeStrech / 2)
            {
                dist = fadeStrech / 2;
            }
            mr.material.SetColor("_Color", new Color(1, 1, 1, blob.alpha * trim * (1 - (dist / (fadeStrech / 2)))));
            mr = blob.gameObjects[3].GetComponent<MeshRenderer>();
            dist = Mathf.Abs(blob.linePos - hlines[2].transform.localPosition.y);
            if (dist > fadeStrech / 2)
            {
                dist = fadeStrech / 2;
            }
            mr.material.SetColor("_Color", new Color(1, 1, 1, blob.alpha * trim * (1 - (dist / (fadeStrech / 2)))));
        }
        else
        {
            // Horizontal blobs move along x on a horizontal line, follow its scrolling y, and
            // cross the three nearest vertical lines, chosen the same way as above.
            Vector3 pos = blob.trackLine.transform.localPosition;
            pos.x = blob.linePos;
            pos.z += blob.isOnTop ? -0.005f : 0.005f;
            GameObject[] vlines = new GameObject[3];
            float[] vdists = new float[] { xSpan, xSpan, xSpan };
            for (int i = 0; i < blob.vLines.Length; i++)
            {
                float dist2 = Mathf.Abs(blob.vLines[i].lineObject.transform.localPosition.x - pos.x);
                int mapId = -1;
                float mapDist = xSpan;
                for (int j = 0; j < 3; j++)
                {
                    if (dist2 < vdists[j])
                    {
                        if (mapId < 0 || (vdists[mapId] < vdists[j]))
                        {
                            mapId = j;
                            mapDist = dist2;
                        }
                    }
                }
                if (mapId >= 0)
                {
                    vlines[mapId] = blob.vLines[i].lineObject;
                    vdists[mapId] = mapDist;
                }
            }
            blob.gameObjects[0].transform.localPosition = pos;
            // Crossing quads take the chosen vertical lines' x and the track line's current y.
            blob.gameObjects[1].transform.localPosition = new Vector3(vlines[0].transform.localPosition.x, pos.y, pos.z);
            blob.gameObjects[2].transform.localPosition = new Vector3(vlines[1].transform.localPosition.x, pos.y, pos.z);
            blob.gameObjects[3].transform.localPosition = new Vector3(vlines[2].transform.localPosition.x, pos.y, pos.z);
            MeshRenderer mr;
            float trim = 1.0f;
            // Here the trim test uses the track line's y, so a horizontal blob dims as its line
            // scrolls above zero and brightens as the line moves down.
            if (blob.gameObjects[0].transform.localPosition.y > 0)
            {
                trim = 1.0f - (blob.gameObjects[0].transform.localPosition.y / blobBreadth);
            }
            mr = blob.gameObjects[0].GetComponent<MeshRenderer>();
            mr.material.SetColor("_Color", new Color(1, 1, 1, blob.alpha * trim));
            mr = blob.gameObjects[1].GetComponent<MeshRenderer>();
            dist = Mathf.Abs(blob.linePos - vlines[0].transform.localPosition.x);
            if (dist > fadeStrech / 2)
            {
                dist = fadeStrech / 2;
            }
            mr.material.SetColor("_Color", new Color(1, 1, 1, blob.alpha * trim * (1 - (dist / (fadeStrech / 2)))));
            mr = blob.gameObjects[2].GetComponent<MeshRenderer>();
            dist = Mathf.Abs(blob.linePos - vlines[1].transform.localPosition.x);
            if (dist > fadeStrech / 2)
            {
                dist = fadeStrech / 2;
            }
            mr.material.SetColor("_Color", new Color(1, 1, 1, blob.alpha * trim * (1 - (dist / (fadeStrech / 2)))));
            mr = blob.gameObjects[3].GetComponent<MeshRenderer>();
            dist = Mathf.Abs(blob.linePos - vlines[2].transform.localPosition.x);
            if (dist > fadeStrech / 2)
            {
                dist = fadeStrech / 2;
            }
            mr.material.SetColor("_Color", new Color(1, 1, 1, blob.alpha * trim * (1 - (dist / (fadeStrech / 2)))));
        }

        // Is blob is strobely alive?
        blob.lifeTimer += Time.deltaTime;
        // Once lifeTime is exceeded the blob becomes inactive and starts fading out on the next
        // frame, so it stays visible for about lifeTime plus one second.
        if (blob.lifeTimer > blob.lifeTime)
        {
            blob.isActive = false;
        }
    }

    // Returns a prebuilt quad gameobject with all the necessary rendering gadgets made up
    private GameObject MakeGridQuad()
    {
        GameObject go = GameObject.CreatePrimitive(PrimitiveType.Quad);
        // Requires an object named Main Camera with a Camera component; its pixel height sets
        // _ScreenHeight until UpdateGrid overwrites it.
        GameObject camera = GameObject.Find("Main Camera");
        MeshRenderer renderer = go.GetComponent<MeshRenderer>();
        go.layer = backgroundLayerId;
        // Assigning and then reading renderer.material makes a per-renderer copy of gridLineMat,
        // so setting the float affects only this quad.
        renderer.material = gridLineMat;
        renderer.material.SetFloat("_ScreenHeight", camera.GetComponent<Camera>().pixelRect.height);
        renderer.receiveShadows = false;
        renderer.useLightProbes = false;
        renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        return go;
    }

    /// <summary>
    /// Builds an 80-unit-wide, 0.3-unit-tall line quad centred on its plane's origin by overwriting
    /// the primitive's four vertices; Initialize then sets its y.
    /// </summary>
    private GameObject CreateHorizontalGridLine(bool onTopPlane)
    {
        GameObject go = MakeGridQuad();
        go.transform.localPosition = new Vector3(0, 0, 0);
        // Parenting without keeping world position makes the zero position local to the plane.
        go.transform.SetParent(onTopPlane ? topPlane.transform : bottomPlane.transform, false);
        Mesh mesh = go.GetComponent<MeshFilter>().mesh;
        Vector3[] v = new Vector3[4];
        // The bottom-plane vertex list is the top list mirrored in y, and a mirror reverses the
        // winding of the primitive's unchanged triangles.
        if (onTopPlane)
        {
            v[0] = new Vector3(-xSpan / 2, -0.15f, 0);
            v[1] = new Vector3(xSpan / 2, 0.15f, 0);
            v[2] = new Vector3(xSpan / 2, -0.15f, 0);
            v[3] = new Vector3(-xSpan / 2, 0.15f, 0);
        }
        else
        {
            v[0] = new Vector3(-xSpan / 2, 0.15f, 0);
            v[1] = new Vector3(xSpan / 2, -0.15f, 0);
            v[2] = new Vector3(xSpan / 2, 0.15f, 0);
            v[3] = new Vector3(-xSpan / 2, -0.15f, 0);
        }
        // Only the vertex positions are replaced; the quad keeps the triangle indices it got from
        // CreatePrimitive.
        mesh.vertices = v;
        return go;
    }

    /// <summary>
    /// Builds a 0.3-unit-wide line whose mesh runs from y = -30 to 0; with its 15-unit offset it
    /// spans y = -15 to 15 on the plane, matching the horizontal lines' wrap range.
    /// </summary>
    private GameObject CreateVerticalGridLine(bool onTopPlane)
    {
        GameObject go = MakeGridQuad();
        go.transform.localPosition = new Vector3(0, blobBreadth, 0);
        // World position is kept here, and it equals the local (0, 15, 0) only because Initialize
        // builds the lines before moving or rotating the planes.
        go.transform.SetParent(onTopPlane ? topPlane.transform : bottomPlane.transform, true);
        Mesh mesh = go.GetComponent<MeshFilter>().mesh;
        Vector3[] v = new Vector3[4];
        if (onTopPlane)
        {
            v[0] = new Vector3(-0.15f, -ySpan, 0);
            v[1] = new Vector3(0.15f, 0, 0);
            v[2] = new Vector3(0.15f, -ySpan, 0);
            v[3] = new Vector3(-0.15f, 0, 0);
        }
        else
        {
            v[0] = new Vector3(-0.15f, 0, 0);
            v[1] = new Vector3(0.15f, -ySpan, 0);
            v[2] = new Vector3(0.15f, 0, 0);
            v[3] = new Vector3(-0.15f, -ySpan, 0);
        }
        mesh.vertices = v;
        return go;
    }

    // Blobs are boxy items that "roam" along the grid and fade in/out at random

    private class GridLine
    {
        /// <summary>
        /// The line's quad; its local position on the plane is what scrolling, blob tracking and
        /// the nearest-line search all read.
        /// </summary>
        public GameObject lineObject;
        /// <summary>
        /// Cached renderer of the same quad.
        /// </summary>
        public MeshRenderer renderer;
    }

    /// <summary>
    /// State of one pooled blob. gameObjects holds four quads: index 0 is the bar along the track
    /// line, and 1 to 3 are the crossing quads on the nearest perpendicular lines.
    /// </summary>
    private class Blob
    {
        public GameObject[] gameObjects;
        /// <summary>
        /// The line the blob travels on, chosen at spawn from the plane's vertical or horizontal
        /// set.
        /// </summary>
        public GameObject trackLine;
        public GridLine[] hLines;       // Horizontal blob plane containing quad in mem
        public GridLine[] vLines;       // Vertical blob plane containing quad in mem
        /// <summary>
        /// Random delay in seconds before the next spawn; spawnTimer counts up to it while the blob
        /// is hidden.
        /// </summary>
        public float spawnTime;
        public float spawnTimer;
        /// <summary>
        /// Seconds from spawn until fade-out begins, tracked by lifeTimer.
        /// </summary>
        public float lifeTime;
        public float lifeTimer;
        /// <summary>
        /// Coordinate along the track line, y for vertical blobs and x for horizontal ones,
        /// advanced by the signed speed each frame.
        /// </summary>
        public float linePos;
        public float speed;
        /// <summary>
        /// Opacity from 0 to 1, multiplied into every quad's _Color; alpha 0 with isActive false
        /// means hidden and waiting.
        /// </summary>
        public float alpha;
        public float length;
        public bool isVertical;
        public bool isOnTop;
        public bool isActive;
    }

    /// <summary>
    /// Per-cube spin rates in degrees per second and fall speed in units per second, set once in
    /// Initialize.
    /// </summary>
    private class BGCube
    {
        public GameObject gameObject;
        public float yRot;
        public float zRot;
        public float ySpeed;
    }

    /// <summary>
    /// Creates one blob quad, hidden until SpawnBlob activates it.
    /// </summary>
    private GameObject MakeBlobQuad()
    {
        GameObject go = GameObject.CreatePrimitive(PrimitiveType.Quad);
        MeshRenderer renderer = go.GetComponent<MeshRenderer>();
        MeshFilter filter = go.GetComponent<MeshFilter>();
        go.layer = backgroundLayerId;
        renderer.material = gridBlobMat;
        // Render queue 4000 comes after Unity's geometry and transparent queues, so blob quads
        // draw after the grid lines.
        renderer.material.renderQueue = 4000;
        renderer.receiveShadows = false;
        renderer.useLightProbes = false;
        renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        // Enlarges the bounds Unity uses for culling to a 1000-unit cube around the origin.
        filter.sharedMesh.bounds = new Bounds (Vector3.zero, new Vector3(1000, 1000, 1000));
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Builds a blob with four hidden quads, zero alpha and a first spawn delay of 0.5 to 1.5
    /// seconds; SpawnBlob fills the other fields.
    /// </summary>
    private Blob CreateBlob()
    {
        Blob blob = new Blob();
        blob.gameObjects = new GameObject[4];
        GameObject go;
        go = MakeBlobQuad();
        blob.gameObjects[0] = go;
        go.name = "Blob0";
        go = MakeBlobQuad();
        blob.gameObjects[1] = go;
        go.name = "Blob1";
        go = MakeBlobQuad();
        blob.gameObjects[2] = go;
        go.name = "Blob2";
        go = MakeBlobQuad();
        blob.gameObjects[3] = go;
        go.name = "Blob3";
        blob.spawnTime = Random.Range(blobSpawnTimeMin, blobSpawnTimeMax);
        blob.spawnTimer = 0;
        blob.alpha = 0;
        blob.isActive = false;
        return blob;
    }

    /// <summary>
    /// Rerolls every random property of a blob: next spawn delay, life, plane, orientation, speed
    /// and its sign, length, track line and start position. Alpha starts at 0 so UpdateBlob fades
    /// it in.
    /// </summary>
    private void SpawnBlob(Blob blob)
    {
        blob.spawnTime = Random.Range(blobSpawnTimeMin, blobSpawnTimeMax);
        blob.lifeTime = Random.Range(blobLifeMin, blobLifeMax);
        blob.spawnTimer = 0;
        blob.lifeTimer = 0;
        blob.isActive = true;
        blob.alpha = 0;
        // Random.Range with ints excludes the upper bound, so a value from 0 to 99 below 50 is an
        // even chance; the same test picks orientation and speed sign.
        blob.isOnTop = (Random.Range(0, 100) < 50);
        blob.hLines = blob.isOnTop ? hUpperGridLines : hLowerGridLines;
        blob.vLines = blob.isOnTop ? vUpperGridLines : vLowerGridLines;
        // SetParent keeps world position here, but UpdateBlob overwrites the quads' local
        // positions on the next frame.
        blob.gameObjects[0].transform.SetParent(blob.isOnTop ? topPlane.transform : bottomPlane.transform);
        blob.gameObjects[1].transform.SetParent(blob.isOnTop ? topPlane.transform : bottomPlane.transform);
        blob.gameObjects[2].transform.SetParent(blob.isOnTop ? topPlane.transform : bottomPlane.transform);
        blob.gameObjects[3].transform.SetParent(blob.isOnTop ? topPlane.transform : bottomPlane.transform);
        blob.isVertical = (Random.Range(0, 100) < 50);
        blob.speed = blob.isVertical ? Random.Range(blobZSpeedMin, blobZSpeedMax) : Random.Range(blobXSpeedMin, blobXSpeedMax);
        if (Random.Range(0, 100) < 50)
        {
            blob.speed = -blob.speed;
        }
        blob.length = Random.Range(blobLengthMin, blobLengthMax);
        // Vertical blobs are halved to 10 to 14 units, for 30-unit vertical lines; horizontal ones
        // stay 20 to 28 units, for 80-unit lines.
        if (blob.isVertical) {
            blob.length /= 2f;
        }
        // All four quads get the same scale of length by 15; the crossing quads are rotated 90
        // degrees from the bar, so they run across it.
        blob.gameObjects[0].transform.localScale = new Vector3(blob.length, blobBreadth, 1);
        blob.gameObjects[1].transform.localScale = new Vector3(blob.length, blobBreadth, 1);
        blob.gameObjects[2].transform.localScale = new Vector3(blob.length, blobBreadth, 1);
        blob.gameObjects[3].transform.localScale = new Vector3(blob.length, blobBreadth, 1);
        Vector3[] v = new Vector3[4];
        for (int i = 0; i < blob.gameObjects.Length; i++)
        {
            // Vertices are rewritten on every spawn because isOnTop can change; the bottom layout
            // is mirrored in y like the grid lines.
            Mesh mesh = blob.gameObjects[i].GetComponent<MeshFilter>().mesh;
            if (blob.isOnTop) {
                v[0] = new Vector3(-0.5f, -0.5f, 0);
                v[1] = new Vector3(0.5f, 0.5f, 0);
                v[2] = new Vector3(0.5f, -0.5f, 0);
                v[3] = new Vector3(-0.5f, 0.5f, 0);
            }
            else
            {
                v[0] = new Vector3(-0.5f, 0.5f, 0);
                v[1] = new Vector3(0.5f, -0.5f, 0);
                v[2] = new Vector3(0.5f, 0.5f, 0);
                v[3] = new Vector3(-0.5f, -0.5f, 0);
            }
            mesh.vertices = v;
        }
        if (blob.isVertical)
        {
            // Random.Range with an int count never returns the array length, so any of the 17
            // vertical lines can be picked.
            blob.trackLine = blob.vLines[Random.Range(0, blob.vLines.Length)].lineObject;
            blob.gameObjects[0].SetActive(true);
            blob.gameObjects[1].SetActive(true);
            blob.gameObjects[2].SetActive(true);
            blob.gameObjects[3].SetActive(true);
            blob.gameObjects[0].transform.localRotation = Quaternion.Euler(0, 0, 90);
            blob.gameObjects[1].transform.localRotation = Quaternion.Euler(0, 0, 0);
            blob.gameObjects[2].transform.localRotation = Quaternion.Euler(0, 0, 0);
            blob.gameObjects[3].transform.localRotation = Quaternion.Euler(0, 0, 0);
            // Vertical blobs start anywhere in y -15 to 15, the span of the vertical lines.
            blob.linePos = Random.Range(-blobBreadth, blobBreadth);
        }
        else
        {
            blob.trackLine = blob.hLines[Random.Range(0, blob.hLines.Length)].lineObject;
            blob.gameObjects[0].SetActive(true);
            blob.gameObjects[1].SetActive(true);
            blob.gameObjects[2].SetActive(true);
            blob.gameObjects[3].SetActive(true);
            blob.gameObjects[0].transform.localRotation = Quaternion.Euler(0, 0, 0);
            blob.gameObjects[1].transform.localRotation = Quaternion.Euler(0, 0, 90);
            blob.gameObjects[2].transform.localRotation = Quaternion.Euler(0, 0, 90);
            blob.gameObjects[3].transform.localRotation = Quaternion.Euler(0, 0, 90);
            // Horizontal blobs start anywhere in x -40 to 40, the span of the horizontal lines.
            blob.linePos = Random.Range(-xSpan / 2, xSpan / 2);
        }
        for (int i = 0; i < blob.gameObjects.Length; i++)
        {
            MeshRenderer renderer = blob.gameObjects[i].GetComponent<MeshRenderer>();
            // Colour starts fully transparent, so the quads stay invisible until UpdateBlob sets
            // their alpha.
            renderer.material.SetColor("_Color", new Color(1, 1, 1, 0));
        }
    }

    /// <summary>
    /// Hides the four quads and leaves the blob's other state as it is; UpdateBlob then sees
    /// isActive false with alpha 0 and waits for the next spawn.
    /// </summary>
    private void KillBlob(Blob blob)
    {
        for (int i = 0; i < blob.gameObjects.Length; i++)
        {
            blob.gameObjects[i].SetActive(false);
        }
    }
}
