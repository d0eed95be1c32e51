/*
 * Cycles the street scenery between the prefab sets named in levelPrefabPrefixNames. Start caches
 * the object named "layers", and OnSwitch replaces its children with the next set's three layer
 * prefabs, then returns leftover effects to the pool.
 */
using UnityEngine;

public class LevelEditor : MonoBehaviour
{
   
    // editor
    private GameObject streetLayers;
    private int index =0;
    /// <summary>
    /// Each prefix needs _bottom, _middle and _top prefabs under levels/layers in Resources.
    /// </summary>
    private string[] levelPrefabPrefixNames = new string[]{"downtown", "freeway"};
    // Use this for initialization
	void Start()
	{
        streetLayers = GameObject.Find("layers");
	}
	
	// Update is called once per frame
	void Update()
	{
	}

    private void OnSwitch()
    {
        //change the level
        index++;
        // Wraps around: with two prefixes, index runs 1, 0, 1, and so on.
        if (index >= levelPrefabPrefixNames.Length)
            index = 0;

        GameObject bottom = Instantiate(Resources.Load("levels/layers/" + levelPrefabPrefixNames[index] + "_bottom")) as GameObject;
        GameObject middle = Instantiate(Resources.Load("levels/layers/" + levelPrefabPrefixNames[index] + "_middle")) as GameObject;
        GameObject top = Instantiate(Resources.Load("levels/layers/" + levelPrefabPrefixNames[index] + "_top")) as GameObject;

        // Each child is unparented before Destroy because Destroy only takes effect at frame end.
        // Without this, childCount would never drop and the loop would not end.
        while (streetLayers.transform.childCount > 0)
        {
            GameObject obj = streetLayers.transform.GetChild(0).gameObject;
            obj.transform.parent = null;
            Destroy(obj);
        }

        bottom.transform.parent = streetLayers.transform;
        middle.transform.parent = streetLayers.transform;
        top.transform.parent = streetLayers.transform;

        VisualEffectManager.Reset();
    }
}
