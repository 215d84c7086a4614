/*
 * Switches among UI tab buttons and their pages: the chosen tab scales to full size and turns
 * white, the others shrink to offScale and take offColor. Hidden pages are moved far left rather
 * than deactivated. Start applies defaultIndex and wires each button's click to SetTab.
 */
using UnityEngine;
using UnityEngine.UI;

public class TabController : MonoBehaviour {
	public Button[] tabs;
	public GameObject[] pages;
	public int defaultIndex = 0;
	public GameObject cursor;
	public bool isVerticalCursor = false;
	public float offScale = 0.9f;
	public Color offColor = new Color(0.8f,0.8f,0.8f,0.8f);
	public float tweenTime = 0.2f;
	public bool isHorizontalCursor = true;
	public OnTabChangeDelegate OnTabChange;
	private int currentIndex = 0;
	// Use this for initialization
	void Start () {
		// Set before SetTab so the cursor does not tween on the first call.
		currentIndex = defaultIndex;
		SetTab(defaultIndex);
		for(int i =0;i<tabs.Length;i++)
		{
			// A per-iteration copy, so each listener gets its own index rather than the shared
			// loop variable.
			int ii = i;
			tabs[i].onClick.AddListener(()=>{SetTab(ii);});
		}
	}
	public int CurrentIndex
	{
		get
		{
			return currentIndex;
		}
	}
	public void SetTab()
	{
		SetTab(currentIndex);
	}
	public void SetTab(int index)
	{
		for(int i = 0;i<tabs.Length;i++)
		{
			if(index == i)
			{
				SetTabOn(i);
			}else
			{
				SetTabOff(i);
			}
				
		}
		// Updated after the loop because SetTabOn compares against the previous index to decide
		// whether the cursor moves.
		currentIndex = index;
	}


	public delegate void OnTabChangeDelegate(int index);
	private void SetTabOn(int index)
	{
		// A non-interactable tab keeps its current look and page position, and OnTabChange is not
		// raised.
		if(!tabs[index].interactable)
			return;
		iTween.ScaleTo(tabs[index].gameObject,iTween.Hash("scale",Vector3.one*1f,"time",tweenTime,"easetype",iTween.EaseType.easeInCubic));
		tabs[index].GetComponent<Image>().color = Color.white;
		
		if(pages != null && pages.Length>index)
		{
			pages[index].transform.localPosition = new Vector3(0,pages[index].transform.localPosition.y,pages[index].transform.localPosition.z);
		}

		// Reselecting the current tab, as SetTab() does, restyles without moving the cursor.
		if(cursor != null&&currentIndex!=index)
		{
			iTween.MoveTo(cursor.gameObject,iTween.Hash("x",tabs[index].transform.position.x,"time",tweenTime,"easetype",iTween.EaseType.easeInCubic));
		}
		
		if(OnTabChange!=null)
		{
			OnTabChange(index);
		}
	}
	private void SetTabOff(int index)
	{
		if(!tabs[index].interactable)
			return;
		iTween.ScaleTo(tabs[index].gameObject,iTween.Hash("scale",Vector3.one*offScale,"time",tweenTime,"easetype",iTween.EaseType.easeInCubic));
		tabs[index].GetComponent<Image>().color = offColor;

		if(pages != null && pages.Length>index)
		{
			// Moved out of view but left active; SetTabOn restores x to 0.
			pages[index].transform.localPosition = new Vector3(-10000f,pages[index].transform.localPosition.y,pages[index].transform.localPosition.z);
		}
	}
	public void SetTabInteractable(int index,bool interactable)
	{
		tabs[index].interactable = interactable;
	}
}
