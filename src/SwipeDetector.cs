/*
 * Snaps a horizontal Scrollbar to discrete pages after a touch drag, and scrolls to a page when a
 * category toggle turns on. Update records the scrollbar value and pointer x when a touch begins.
 * It flags a swipe if the touch ends at least a tenth of the screen width away. Swipe, invoked
 * from outside, then moves one page in the drag direction or eases back to the current page. The
 * isSettingPage flag blocks a new scroll while a coroutine runs, and each finished scroll turns on
 * the matching page's toggle.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SwipeDetector : MonoBehaviour {

	public Toggle[] ballCategory;

    private Scrollbar sb;
    /// <summary>
    /// Used only to derive pageOffset: with 8 pages, each page step is 1 / 8 = 0.125 of the
    /// scrollbar range.
    /// </summary>
    private float numberOfPages = 8;
    /// <summary>
    /// Scrollbar value at touch start or after the last finished page move. SetPage compares it
    /// with the current value to choose the direction.
    /// </summary>
    private float val;
    private float pageOffset;
    /// <summary>
    /// False while a touch is down. Swipe acts only once it becomes true again.
    /// </summary>
    private bool isMouseUp = true;
    /// <summary>
    /// True while a scroll coroutine runs. ScrollRight, ScrollLeft and ResetPage each clear it when
    /// they finish.
    /// </summary>
    private bool isSettingPage;
    private int currentPage;
    private bool isSwipe;

    private float mouseX;

    private Touch touch;


    void Start () {
        sb = GetComponent<Scrollbar>();
        val = 0;
        pageOffset = 1 / numberOfPages;//Ball Control

        isMouseUp = true;
        isSettingPage = false;
        currentPage = 0;
        isSwipe = false;

        mouseX = 0;
    }

    /// <summary>
    /// Acts only after release and when no scroll is running. isSettingPage is set before the
    /// coroutine starts, so repeated calls do nothing until that coroutine ends.
    /// </summary>
    public void Swipe(){
		if (isMouseUp) {
            if (isSwipe && !isSettingPage) {
                isSwipe = false;
                isSettingPage = true;

                SetPage();
                Debug.Log("page set");
            }
            else if (!isSwipe && !isSettingPage) {
                isSettingPage = true;

                StartCoroutine(ResetPage());
                Debug.Log("page reset");
            }
		}
    }

	/// <summary>
	/// Scrolls by the page difference only when the chosen toggle is on and no scroll runs. For
	/// example, page 1 to page 4 calls ScrollRight(3), and choosing the current page does nothing.
	/// </summary>
	public void SwipeToCategory(int pageNumber){
        if (ballCategory[pageNumber].isOn && !isSettingPage)
        {
            
            if (pageNumber > currentPage)
            {
                isSettingPage = true;
                StartCoroutine(ScrollRight(pageNumber - currentPage));
            }
            else if (pageNumber < currentPage)
            {
                isSettingPage = true;
                StartCoroutine(ScrollLeft(currentPage - pageNumber));

            }
        }
        
    }

    /// <summary>
    /// Reads only the first touch. The swipe threshold is 10% of Screen.width; for example, 108
    /// pixels on a 1080-wide screen.
    /// </summary>
    void Update() {
        if (Input.touchCount == 0) {
            return;
        }
        touch = Input.GetTouch(0);
        switch (touch.phase) {
            case TouchPhase.Began:
                isMouseUp = false;
                val = sb.value;
                mouseX = Input.mousePosition.x;
                break;

            case TouchPhase.Ended:
            case TouchPhase.Canceled:
                isMouseUp = true;
                if (Mathf.Abs(Input.mousePosition.x - mouseX) >= Screen.width * 0.1f) {
                    isSwipe = true;
                }
                break;
        }
    }

    /// <summary>
    /// If the scrollbar value grew since touch start, it moves one page right; if it shrank, one
    /// page left; if it is unchanged, it snaps back to the current page.
    /// </summary>
    void SetPage() {

        if (val - sb.value < 0) {
            StartCoroutine(ScrollRight(1));
        }
        else if (val - sb.value > 0) {
            StartCoroutine(ScrollLeft(1));
		}
        else {
            StartCoroutine(ResetPage());
        }

    }

    /// <summary>
    /// Eases sb.value toward (currentPage + offset) * pageOffset using a frame-time-scaled Lerp,
    /// then sets the exact target. For example, page 2 with offset 1 and a 0.125 step targets
    /// 0.375.
    /// </summary>
    IEnumerator ScrollRight(int offset) {
        float oldVal = sb.value;
        float nextPageOffset = (currentPage + offset) * pageOffset;

        while (sb.value != nextPageOffset) {
            sb.value = Mathf.Lerp(sb.value, nextPageOffset, Time.deltaTime * 10f);
            // Lerp steps shrink as the value nears the target, so this exit stops the loop once a
            // frame moves it by 0.001 or less. The assignment after the loop completes the move.
            if (Mathf.Abs(sb.value - oldVal) <= 0.001f) {
                break;
            }
            oldVal = sb.value;
            yield return null;
        }
        sb.value = nextPageOffset;
        isSettingPage = false;
        currentPage += offset;
        Debug.Log("Done page set");

        val = sb.value;
        ballCategory[currentPage].isOn = true;
        Debug.Log("Current Page = " + currentPage);
    }

    /// <summary>
    /// Mirror of ScrollRight toward (currentPage - offset) * pageOffset. From page 3 with offset 2
    /// the target is 0.125, and currentPage becomes 1.
    /// </summary>
    IEnumerator ScrollLeft(int offset) {
        float oldVal = sb.value;
        float nextPageOffset = (currentPage - offset) * pageOffset;


		while (sb.value != nextPageOffset) {
            sb.value = Mathf.Lerp(sb.value, nextPageOffset, Time.deltaTime * 10f);
            if (Mathf.Abs(sb.value - oldVal) <= 0.001f) {
                break;
            }
            oldVal = sb.value;
            yield return null;
        }
        sb.value = nextPageOffset;
        isSettingPage = false;
        currentPage -= offset;
        Debug.Log("Done page set");

        val = sb.value;
        ballCategory[currentPage].isOn = true;
        Debug.Log("Current Page = " + currentPage);
    }

    /// <summary>
    /// Eases back to currentPage * pageOffset without changing currentPage, val or any toggle.
    /// </summary>
    IEnumerator ResetPage() {
        float oldVal = sb.value;
        float nextPageOffset = currentPage * pageOffset;


		while (sb.value != nextPageOffset) {
            sb.value = Mathf.Lerp(sb.value, nextPageOffset, Time.deltaTime * 10f);

            if (Mathf.Abs(sb.value - oldVal) <= 0.001f) {
                break;
            }
            oldVal = sb.value;
            yield return null;
        }
        
        sb.value = nextPageOffset;
        isSettingPage = false;
        Debug.Log("Done page set");
    }
    
}
