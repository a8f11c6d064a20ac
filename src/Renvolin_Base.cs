using UnityEngine;

[System.Serializable]

public class Renvolin_Base : MonoBehaviour {

	//Functions that are shared by all environments, roomCrawler etc that are useful and will save me writing the same thing multiple times
	//for all environments a class is created that extends from this class and, if it is a popup/command poppable ui item, from other ui componenets too

	public virtual int getArrLength(GameObject[] inputArr) {

		//Basic alias function to find length of and return array to this generic form a lot of time
		int length = 0;

		// Counts every slot, null entries included, so the result matches inputArr.Length; a null
		// array throws.
		foreach (GameObject element in inputArr)
		    length++;

		return length;

	}

}
