using UnityEngine;

public class LowPropRoom : MonoBehaviour {
	public int num;
	public GameObject[] prop;
	
	private MainGameTime mg;
	// Use this for initialization
	private void Start () {
		prop=PropR.sspProp;
		mg =GameObject.Find("MainGameTime").gameObject.GetComponent<MainGameTime>();
		// Makes num uniform picks from the spProp pool, ignoring rarity; duplicates can occur.
		for(int i=0;i<num;i++)
		{
			transform.root.GetComponent<NewRoom>().setfProp(prop[Random.Range(0,prop.Length)]);
		}
		mg.setSimpleTips("附近有材料储备区域","OK");
	}
	
	// Update is called once per frame
	private void Update () {
	}
}
