/*
 * Plays the startup logo sequence, then switches to the start scene. Update waits until
 * GameControl and its audio manager are ready, then instantiates every logo under the scene's
 * Canvas. Logos are shown one at a time: each ends when its movie stops, when its numbered texture
 * frames run out, or after two seconds if it is still. A CanvasGroup on this object, moved last
 * among the canvas children so it draws over the logos, fades in to cover the finished logo.
 * NextLogo then activates the next logo or flags the scene exit.
 */
using UnityEngine;
using UnityEngine.UI;

public class Logos : MonoBehaviour 
{
    /// <summary>
    /// One logo: a prefab, plus optionally an image sequence name and a fallback movie prefab used
    /// when the sequence has no first frame.
    /// </summary>
    class LogoItem
    {
        public string prefabName;
        public GameObject gameObject;
        public Movie movie;
        public bool fadeIn;
        public bool isMusicTrigger;
        public string sequenceName;
        public float frameTime;
        public string movieName;

        public LogoItem(string prefabName, bool fadeIn, bool triggerMusic, string sequenceName = null, string movie = null)
        {
            gameObject = null;
            this.prefabName = prefabName;
            this.fadeIn = fadeIn;
            this.sequenceName = sequenceName;
            this.movieName = movie;
            this.isMusicTrigger = triggerMusic;
            this.frameTime = 0.0f;
        }

        public void Initialize(GameObject canvas)
        {
            gameObject = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Logos/" + prefabName));
            // If frame 0 of the sequence cannot be loaded, the movie prefab is instantiated and
            // becomes this item's object instead.
            if (sequenceName != null && !NextFrame(0.0f))
                gameObject = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Logos/" + movieName));

            gameObject.SetActive(false);
            gameObject.transform.SetParent(canvas.transform, false);
            movie = gameObject.GetComponent<Movie>();
        }

        public bool NextFrame(float delta)
        {
            // The frame index is frameTime at 30 frames per second, appended as three digits. At
            // 1.5 s the frame is 45, and the loop appends 0, 4 and 5, giving "045". Past 33.3 s,
            // or when a texture is missing, it returns false to end the sequence.
            frameTime += delta;
            if (frameTime > 33.3f)
                return false;
            string spriteName = sequenceName;
            for (int i = 100; i >= 1; i /=10)
                spriteName += (int)(frameTime * 30.0f) / i % 10;
            Texture texture = (Texture)(Resources.Load("Textures/LogoSequences/" + spriteName));
            if (texture == null)
                return false;
            RawImage spriteRenderer = gameObject.GetComponent<RawImage>();
            spriteRenderer.texture = texture;
            return true;
        }
    }

    const float fadeTime = 0.7f;
    const float logoDisplayTime = 2.0f;

    /// <summary>
    /// Logos are shown in array order; only the last item starts the title music.
    /// </summary>
    LogoItem[] logoItems = new LogoItem[]
    {
        new LogoItem("LanlevexLogoStill", false, false, "lanlevex_logo_", "LanlevexLogoMovie"),
        new LogoItem("CMLogo", true, false),
        new LogoItem("LanlevexVaultStill", false, true, "open_slate_00", "LanlevexVaultMovie")
    };

    GameControl gc;
    CanvasGroup fader;
    GameObject canvas;
    float logoDisplayTimer;
    float fadeTimer;
    float fadeDirection;
    int logoIndex;
    bool isFading;
    bool isReady;
    bool exitScene;
    bool isFinished;

    void Initialize()
    {
        gc = GameControl.control;
        canvas = GameObject.Find("Canvas");
        fader = GetComponent<CanvasGroup>();

        foreach (LogoItem item in logoItems)
            item.Initialize(canvas);

        transform.SetAsLastSibling();
        StartLogo(logoIndex);
    }

    void Update()
    {
        // wait until game control and audio are ready
        if (!isReady)
        {
            // Nothing starts until GameControl and its audio manager report ready, since StartLogo
            // may play music through the audio manager.
            if (GameControl.control != null && GameControl.control.isReady() && GameControl.control.audioManager.isReady)
            {
                Initialize();
                isReady = true;
            }
            return;
        }

        // logo sequence is complete
        if (isFinished)
            return;

        // Set by NextLogo after the last logo; language setup runs before the scene change, and
        // isFinished stops all later updates.
        if (exitScene)
        {
            ListMenu.InitLanguage();
            gc.ChangeScene(GameControl.SCENE_Start);
            isFinished = true;
            return;
        }

        // animate fade
        if (isFading)
        {
            // fadeDirection +1 moves from clear to covered and -1 from covered to clear; with the
            // 0.7 s fade, 0.35 s into a fade-out the alpha is 0.5. Once the timer leaves its range
            // it is clamped. Reaching the full value means the logo is covered, so the next logo
            // is started.
            fadeTimer += Time.deltaTime * fadeDirection;
            if (fadeTimer <= 0.0f || fadeTimer > fadeTime)
            {
                isFading = false;
                fadeTimer = Mathf.Clamp(fadeTimer, 0.0f, fadeTime);
                // If the timer reached fadeTime, the current logo has faded out
                if (fadeTimer == fadeTime)
                    NextLogo();
            }
            fader.alpha = fadeTimer / fadeTime;
        }

        // update frames
        var currentLogoItem = logoItems[logoIndex];
        if (currentLogoItem != null)
        {
            if (currentLogoItem.movie != null)
            {
                if (!currentLogoItem.movie.IsPlaying() && !isFading)
                    FadeOut();
            }
            else if (currentLogoItem.sequenceName != null)
            {
                // Frames advance only while no fade runs, so the last frame stays visible during
                // the fade-out.
                if (!isFading && !currentLogoItem.NextFrame(Time.deltaTime))
                {
                    FadeOut();    
                }
            }

            // logo is still, wait a bit
            else if (!isFading)
            {
                logoDisplayTimer += Time.deltaTime;
                if (logoDisplayTimer > logoDisplayTime)
                {
                    FadeOut();
                }
            }
        }
    }

    /// <summary>
    /// Logos with fadeIn start fully covered and are then revealed; others appear at once with the
    /// cover cleared.
    /// </summary>
    void StartLogo(int logoIndex)
    {
        LogoItem nextLogoItem = logoItems[logoIndex];
        logoDisplayTimer = 0.0f;
        
        // start this logo
        if (nextLogoItem.fadeIn)
        {
            FadeIn();
        }
        else
        {
            isFading = false;
            fadeTimer = 0.0f;
            fader.alpha = 0.0f;
        }
        nextLogoItem.gameObject.SetActive(true);
        // The music-trigger logo starts the title song; other sequence logos play their own
        // AudioSource if their object has one.
        if (nextLogoItem.isMusicTrigger)
            gc.audioManager.PlayUISong(AudioManager.SONG_TitleMusic);
        else if (nextLogoItem.sequenceName != null)
        {
            AudioSource play = nextLogoItem.gameObject.GetComponent<AudioSource>();
            if (play != null)
                play.Play();

        }
        if (nextLogoItem.movie != null)
            nextLogoItem.movie.Play();
    }

    /// <summary>
    /// Deactivates the current logo; after the last one it only sets exitScene, so the next Update
    /// leaves the scene.
    /// </summary>
    void NextLogo()
    {
        if (logoIndex == logoItems.Length - 1)
        {
            logoItems[logoIndex].gameObject.SetActive(false);
            exitScene = true;
        }
        else
        {
            logoItems[logoIndex].gameObject.SetActive(false);
            StartLogo(++logoIndex);
        }
    }

    void FadeIn()
    {
        fader.alpha = 1.0f;
        fadeTimer = fadeTime;
        fadeDirection = -1.0f;
        isFading = true;
    }

    void FadeOut()
    {
        fader.alpha = 0.0f;
        fadeTimer = 0.0f;
        fadeDirection = 1.0f;
        isFading = true;
    }
}
