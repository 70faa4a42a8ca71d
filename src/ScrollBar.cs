using UnityEngine;

public class ScrollBar : MonoBehaviour {


	public delegate void	ScrollBarCallback(float panelY, int pageDirection);

	// The window's Thumb and ThumbReference objects.
	private GameObject	thumbRefObject, thumbObject;
	// The track (window) object.
	private GameObject	trackObject;
	// The external callback.
	private ScrollBarCallback	callback;
	// Initial mouse position when dragging the thumb.
	private Vector3	mouseAnchor;
	// Initial thumb object position when dragging the thumb.
	private Vector3	thumbAnchor;
	// This is the thumb's image modulation when at rest.  When the cursor is
	// hovering over the thumb, the modulation is set to white.
	private Color	initialColor;
	// Thumb's Y position.
	private float	thumbY;
	// Thumb's height.
	private float	thumbHeight;
	// Window's height.
	private float	windowHeight;
	// Track's Y position.
	private float	panelY;
	// Maximum available Y position for the thumb.
	private float	maxThumbY;
	// Maximum available height for the thumb.
	private float	maxThumbHeight;
	// Track's height.
	private float	trackHeight;
	// This is true when the user is dragging the cursor holding the left mouse button and while the mouse
	// pointer is over the thumb.
	private bool	haveThumbFocus;


	void Start() {

		thumbRefObject = transform.FindChild("ThumbWindow/ThumbReference").gameObject;
		thumbObject = transform.FindChild("ThumbWindow/ThumbReference/Thumb").gameObject;
		initialColor = thumbObject.GetComponent<UnityEngine.UI.Image>().color;
	}

	void Update() {

		// UpdatePosition deactivates this object when the content fits its window.
		if (gameObject.activeSelf == false) {
			return;
		}

		if (ButtonPanel.isPopupActive == true) {
			return;
		}

		Vector3	mousePos = Input.mousePosition;

		bool	mouseDown = Input.GetMouseButtonDown(0);
		bool	mouseUp = Input.GetMouseButtonUp(0);
		bool	mouseHeld = Input.GetMouseButton(0);

		if (mouseUp == true) {

			haveThumbFocus = false;
		}
		else if (mouseDown == true) {

			if (Util.IsPointInObject(thumbRefObject, mousePos) == true) {

				haveThumbFocus = Util.IsPointInObject(thumbObject, mousePos);
				mouseAnchor = mousePos;
				thumbAnchor = new Vector3(0.0f, thumbY, 0.0f);

				if (haveThumbFocus == false) {

					Vector2	p = Util.GetRelativePositionFromObject(thumbObject, mousePos);
					// A click on the track outside the thumb pages by one; above the thumb's
					// center gives 1, below gives -1.
					callback(0.0f, (p.y > 0.0f) ? 1 : -1);
				}
			}
		}
		else if (mouseHeld == true) {

			if (haveThumbFocus == true) {

				// Screen Y grows upward while the thumb's offset grows downward, so the drag
				// offset is subtracted.
				thumbY = thumbAnchor.y - (mousePos.y - mouseAnchor.y);
				thumbY = Mathf.Clamp(thumbY, 0.0f, maxThumbY);
				// Converts the thumb offset to a content offset; for example, a thumb at 20 with
				// track 1000 and max 200 gives panelY 100.
				panelY = thumbY * (trackHeight / maxThumbHeight);

				thumbObject.transform.localPosition = new Vector3(0.0f, -thumbY, 0.0f);
				callback(panelY, 0);
			}
		}
		else {

			haveThumbFocus = false;

			// Hover tint: white while over the track area, otherwise the original color.
			if (Input.GetMouseButton(0) == false) {

				if (Util.IsPointInObject(thumbRefObject, mousePos) == true) {

					thumbObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				}
				else {

					thumbObject.GetComponent<UnityEngine.UI.Image>().color = initialColor;
				}
			}
		}

	}


	private float GetObjectWidth(GameObject obj) {

		RectTransform rt = obj.GetComponent<RectTransform>();

		if (rt.anchorMin.x == rt.anchorMax.x || obj.transform.parent == null) {

			return rt.rect.width;
		}
		else {

			// For a stretched anchor, the rect size is taken as an inset from the parent size, so
			// the parent's size is computed recursively.
			return GetObjectWidth(obj.transform.parent.gameObject) - rt.rect.width;
		}
	}

	private float GetObjectHeight(GameObject obj) {

		RectTransform	rt = obj.GetComponent<RectTransform>();

		if (rt.anchorMin.y == rt.anchorMax.y) {

			return rt.rect.height;
		}
		else {

			// Unlike width, this has no root check, so a stretched object without a parent would
			// throw.
			return GetObjectHeight(obj.transform.parent.gameObject) - rt.rect.height;
		}
	}

	private Vector2 GetObjectDimensions(GameObject obj) {

		return new Vector2(GetObjectWidth(obj), GetObjectHeight(obj));
	}

		
	/// <summary>
	/// Assigns the game object to be the window's track.
	/// </summary>
	/// <param name="trackObject">Track object.</param>
	public void AssignWindow(GameObject trackObject) {

		this.trackObject = trackObject;
	}

	public void SetCallback(ScrollBarCallback callback) {

		this.callback = callback;
	}

	/// <summary>
	/// Call this when the track moves or resizes to update the thumb's position and rescale the thumb's size.
	/// </summary>
	public void UpdatePosition() {

		RectTransform	rtTrack = trackObject.GetComponent<RectTransform>();
		RectTransform	rtWindow = trackObject.transform.parent.gameObject.GetComponent<RectTransform>();
		RectTransform	rt;

		if (thumbRefObject != null) {
			rt = thumbRefObject.GetComponent<RectTransform>();
		}
		else {
			return;
		}

		windowHeight = rtWindow.rect.height;
		panelY = rtTrack.localPosition.y;
		trackHeight = rtTrack.rect.height;
		maxThumbHeight = rt.rect.height;

		// The scroll bar is shown only when the content is taller than its window.
		gameObject.SetActive(windowHeight < trackHeight);

		// The thumb's share of the track equals the visible fraction; for example, window 300,
		// track 1000 and max 200 give a thumb of 60 and a maxThumbY of 140.
		thumbHeight = maxThumbHeight * (windowHeight / trackHeight);
		maxThumbY = maxThumbHeight - thumbHeight;
		thumbY = maxThumbHeight * (panelY / trackHeight);

		RectTransform	rtThumb = thumbObject.GetComponent<RectTransform>();
		thumbObject.transform.localPosition = new Vector3(0.0f, -thumbY, 0.0f);
		rtThumb.sizeDelta = new Vector2(rtThumb.sizeDelta.x, thumbHeight);
	}
}
