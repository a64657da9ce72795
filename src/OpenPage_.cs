using UnityEngine;

public enum PageType {
	TechPage,
	StartPage,
	DeadPage,
	ReviewPage,
	RebornPage,
	RebornPage_Finish
	}
/// <summary>
/// Puts up one page at a time, a copy of its template (pages follow the PageType order), and the
/// blocker that takes every tap while a request is under way.
/// </summary>
public class OpenPage_ : MonoBehaviour {
	public static OpenPage_ op;
	public GameObject GamePlay;
	public GameObject page;
	public GameObject[] pages;
	public GameObject blocker;

	void Start () {
		op = this;
		}
	public void OpenPage(PageType type){
		ClosePage();
		page = Instantiate(pages[(int)type]) as GameObject;
		}
	public void ClosePage(){
		if(page != null){
			Destroy(page);
			}
		page = null;
		}
	public void NotClickAll(bool isNotClick){
		blocker.SetActive(isNotClick);
		}
}
