/*
 * Animates a 40 by 10 wall of cubes and a scrolling floor texture. Initialize creates the cubes,
 * loads each stamp set as 16 by 8 intensity images and starts the first set. Each Update clears
 * cubeZArray and lets every stamp add its faded intensities into it while drifting right. It then
 * moves each cube toward negative Z by cubeZMax times its summed value. A new stamp is added
 * whenever the previous stamp's lifespan has elapsed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CubeWall : MonoBehaviour
{
    private class WallCube
    {
        public GameObject cubeObject;
        public Vector3 initialPosition;
        public Vector3 initialScale;

        public float currentZ;
        public float currentScale;
    }

    private class StampSet
    {
        public float[] intensityMap;
        public int totalStamps;
    }

    private class Stamp
    {
        public StampSet stampSet;

        /// <summary>
        /// Wall column of the stamp's left edge, which may be fractional. fadeTime stays between 0
        /// and stampFadeTime, and alpha is its fraction of that span.
        /// </summary>
        public float position;
        public float fadeTime;
        public float alpha;

        public float lifespan;
        public float life;

        /// <summary>
        /// Selects a 128-value block of the set's intensityMap, one block per 16 by 8 image.
        /// </summary>
        public int imageIndex;

        public bool isActive;
    }

    private const int stampWidth = 16;
    private const int stampHeight = 8;
    private const int wallHeight = 10;
    private const int wallWidth = 40;

    private const int wallZ = 10;

    private const float cubeZMax = 1.3f;
    private const float cubeSpacing = 0.05f;

    public GameObject wallCubePrefab;

    private const float stampFadeTime = 0.25f;
    private const float stampMoveSpeed = 2.5f;
    private const float stampLifeMin = 3f;
    private const float stampLifeMax = 5f;

    private const float floorSpeed = 0.5f;

    /// <summary>
    /// Each array holds wallWidth * wallHeight = 400 entries, stored in rows from the top of the
    /// wall downward. cubeZArray is rebuilt from zero every frame.
    /// </summary>
    private WallCube[] cubeArray;
    private float[] cubeZArray;

    private string[] stampSetFilenames = {
        "cw_centipede",
    };
    private int lastStampIndex = -1;

    private List<StampSet> stampSets;
    private StampSet currentStampSet;

    private List<Stamp> activeStamps;

    private Material floorMaterial;

    private float nextStampDelay;
    private float nextStampTime;

    private bool isReady;

    void Initialize()
    {
        cubeArray = new WallCube[400];
        cubeZArray = new float[400];

        stampSets = new List<StampSet>();
        activeStamps = new List<Stamp>();

        GameObject scene = GameObject.Find("Scene");
        GameObject floorObject = GameObject.Find("FloorPlane");

        floorMaterial = floorObject.GetComponent<MeshRenderer>().material;

        GameObject wall = new GameObject();

        // One prefab instance is cloned for every cube and then destroyed.
        GameObject original = Instantiate(wallCubePrefab);
        float scale = 0.95f;

        wall.transform.name = "CubeWall";
        wall.transform.localPosition = new Vector3(0.5f, 20.8f, 12f);
        wall.transform.SetParent(scene.transform, false);

        for (int y = 0; y < wallHeight; ++y)
        {
            for (int x = 0; x < wallWidth; ++x)
            {
                WallCube cube = new WallCube();

                GameObject cubeObject = Instantiate(original);

                float posX = (float)x - 20;
                float posY = (float)y - 20;

                cube.cubeObject = cubeObject;
                cube.initialPosition = new Vector3(posX, posY, 10f);
                cube.initialScale = new Vector3(scale, scale, scale);

                cube.currentZ = wallZ;
                cube.currentScale = scale;

                // y counts upward in the scene, so wallHeight - y - 1 stores the top row first: y
                // 9 goes to array row 0 and y 0 to row 9.
                cubeArray[((wallHeight - y - 1) * wallWidth) + x] = cube;

                cubeObject.transform.SetParent(wall.transform, false);
                cubeObject.transform.localPosition = cube.initialPosition;
                cubeObject.transform.localScale = cube.initialScale;
                cubeObject.transform.name = "Cube_X" + x + "_Y" + (wallHeight - y - 1);
            }
        }

        Destroy(original);

        LoadStampSets();
        PlayStampSet(0);
    }

    void Update()
    {
        if (!isReady)
        {
            Initialize();
            isReady = true;
            return;
        }

        // Clearing must come first because stamps accumulate with +=, and overlapping stamps add
        // together.
        for (int i = 0; i < (wallWidth * wallHeight); ++i)
        {
            cubeZArray[i] = 0f;
        }

        UpdateActiveStamps();

        if (currentStampSet != null)
        {
            CheckForNewStamps();
        }

        for (int i = 0; i < (wallWidth * wallHeight); ++i)
        {
            Vector3 position = cubeArray[i].cubeObject.transform.localPosition;
            // Example: a summed value of 0.5 sets z to -0.65.
            position.z = cubeZMax * -(cubeZArray[i]);

            cubeArray[i].cubeObject.transform.localPosition = position;
        }

        // Wraps the offset into 0 to 1. Example: 0.005 minus 0.01 gives -0.005, which becomes
        // 0.995.
        float floorOffsetY = floorMaterial.mainTextureOffset.y - (floorSpeed * Time.deltaTime);
        if (floorOffsetY < 0f) ++floorOffsetY;

        floorMaterial.mainTextureOffset = new Vector2(floorMaterial.mainTextureOffset.x, floorOffsetY);
    }

    void CheckForNewStamps()
    {
        nextStampDelay += Time.deltaTime;

        if (nextStampDelay >= nextStampTime)
        {
            AddStamp();
        }
    }

    void UpdateActiveStamps()
    {
        for (int i = activeStamps.Count - 1; i >= 0; --i)
        {
            Stamp stamp = activeStamps[i];

            // Active stamps fade in and inactive ones fade out over stampFadeTime. A stamp turns
            // inactive once life reaches its lifespan, and it is removed when its alpha is back to
            // 0.
            stamp.fadeTime = Mathf.Clamp(stamp.fadeTime + (Time.deltaTime * (stamp.isActive ? 1 : -1)), 0f, stampFadeTime);
            stamp.alpha = stamp.fadeTime / stampFadeTime;

            stamp.position += stampMoveSpeed * Time.deltaTime;

            stamp.life += Time.deltaTime;
            if (stamp.life >= stamp.lifespan)
            {
                stamp.isActive = false;
            }

            // The fractional part splits each intensity across two neighbouring columns to smooth
            // the motion. Example: at position 3.25, source column x gives 0.75 of its value to
            // wall column 3 + x and 0.25 to column 4 + x.
            float planeOffset = stamp.position - Mathf.Floor(stamp.position);
            // Stamp row j lands on array row 1 + j, so wall rows 1 to 8 are written.
            int y = 1;

            for (int j = 0; j < stampHeight; ++j)
            {
                int sourceIndex = (j * stampWidth) + (128 * stamp.imageIndex);
                int targetIndex = ((y + j) * wallWidth) + (int)Mathf.Floor(stamp.position);

                // Columns whose position falls past the right edge are skipped, so a stamp slides
                // off the wall as it moves.
                for (int x = 0; x < (stampWidth - 1); ++x)
                {
                    if ((stamp.position + x) < wallWidth && (stamp.position + x) >= 0)
                    {
                        float intensity = (1f - planeOffset) * stamp.stampSet.intensityMap[sourceIndex + x];
                        cubeZArray[targetIndex + x] += intensity * stamp.alpha;
                    }

                    if ((stamp.position + x + 1f) < wallWidth && (stamp.position + x + 1f) >= 0)
                    {
                        float intensity = planeOffset * stamp.stampSet.intensityMap[sourceIndex + x];
                        cubeZArray[targetIndex + x + 1] += intensity * stamp.alpha;
                    }
                }
            }

            if (stamp.alpha == 0f && !stamp.isActive)
            {
                activeStamps.RemoveAt(i);
            }
        }
    }

    void AddStamp()
    {
        // Random.Range with ints excludes the upper bound, giving 0 to totalStamps - 2. A repeat
        // of the last image steps to the next one, wrapping by totalStamps.
        int imageIndex = UnityEngine.Random.Range(0, currentStampSet.totalStamps - 1);
        if (imageIndex == lastStampIndex)
        {
            imageIndex = (imageIndex + 1) % currentStampSet.totalStamps;
        }

        lastStampIndex = imageIndex;

        Stamp stamp = new Stamp();

        stamp.stampSet = currentStampSet;
        stamp.imageIndex = imageIndex;

        stamp.lifespan = UnityEngine.Random.Range(stampLifeMin, stampLifeMax);
        stamp.life = 0;

        stamp.fadeTime = 0f;
        stamp.alpha = 0f;

        // Integer Range gives a start column from 0 to 19.
        stamp.position = UnityEngine.Random.Range(0, wallWidth - 20);

        stamp.isActive = true;

        // The next stamp is due after this stamp's lifespan, so the two overlap only while the
        // outgoing stamp fades.
        nextStampDelay = 0f;
        nextStampTime = stamp.lifespan;

        activeStamps.Add(stamp);
    }

    void LoadStampSets()
    {
        for (int i = 0; i < stampSetFilenames.Length; ++i)
        {
            var file = Resources.Load<TextAsset>("DataFiles/" + stampSetFilenames[i]);

            StampSet stampSet = new StampSet();

            stampSet.intensityMap = new float[file.bytes.Length];

            for (int j = 0; j < file.bytes.Length; ++j)
            {
                // Each byte becomes an intensity from 0 to 1, and every 128 bytes form one stamp
                // image; a trailing partial block is not counted.
                stampSet.intensityMap[j] = (float)file.bytes[j] / 255f;
            }

            stampSet.totalStamps = file.bytes.Length / 128;

            stampSets.Add(stampSet);
        }
    }

    void PlayStampSet(int stampSetIndex)
    {
        // Stamps already showing are set to fade out rather than removed at once.
        foreach (Stamp stamp in activeStamps)
        {
            stamp.isActive = false;
        }

        currentStampSet = stampSets[stampSetIndex];

        lastStampIndex = -1;

        AddStamp();
    }
}
