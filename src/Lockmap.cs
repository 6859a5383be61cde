/*
 * Hides a level's lock overlay once that level has progress. Every frame, the object's name,
 * parsed as a number, picks an entry in the state array of the current difficulty mode, and a
 * positive entry deactivates the object. The index is the name minus one plus ten times
 * RamboState.state_continue, so each state_continue value from 0 to 4 selects its own block of ten
 * entries.
 */
using UnityEngine;

public class Lockmap : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Modes 1, 2 and 3 read state_level1, state_level2 and state_level3; any other mode, or a
		// state_continue outside 0 to 4, leaves the lock shown.
		if (RamboState.mode == 1) {

			if(RamboState.state_continue == 0)
			{
				// For example, an object named "3" with state_continue 2 checks state_level1[22].
				// The name must parse as an integer, or int.Parse throws.
				if(RamboState.state_level1[int.Parse(gameObject.name)-1]>0)
				{
					// Once the object is inactive, Unity stops calling its Update, so the lock
					// stays hidden until something re-enables it.
					gameObject.SetActive(false);
				}
			}
			if(RamboState.state_continue == 1)
			{
				if(RamboState.state_level1[int.Parse(gameObject.name)-1+10]>0)
				{
					gameObject.SetActive(false);
				}
			}		
			
			if(RamboState.state_continue == 2)
			{
				if(RamboState.state_level1[int.Parse(gameObject.name)-1+20]>0)
				{
					gameObject.SetActive(false);
				}
			}		
			if(RamboState.state_continue == 3)
			{
				if(RamboState.state_level1[int.Parse(gameObject.name)-1+30]>0)
				{
					gameObject.SetActive(false);
				}
			}
			
			if(RamboState.state_continue == 4)
			{
				if(RamboState.state_level1[int.Parse(gameObject.name)-1+40]>0)
				{
					gameObject.SetActive(false);
				}
			}	
		}
			if (RamboState.mode == 2) {
				
				if(RamboState.state_continue == 0)
				{
					if(RamboState.state_level2[int.Parse(gameObject.name)-1]>0)
					{
						gameObject.SetActive(false);
					}
				}
				if(RamboState.state_continue == 1)
				{
					if(RamboState.state_level2[int.Parse(gameObject.name)-1+10]>0)
					{
						gameObject.SetActive(false);
					}
				}		
				
				if(RamboState.state_continue == 2)
				{
					if(RamboState.state_level2[int.Parse(gameObject.name)-1+20]>0)
					{
						gameObject.SetActive(false);
					}
				}		
				if(RamboState.state_continue == 3)
				{
					if(RamboState.state_level2[int.Parse(gameObject.name)-1+30]>0)
					{
						gameObject.SetActive(false);
					}
				}
				
				if(RamboState.state_continue == 4)
				{
					if(RamboState.state_level2[int.Parse(gameObject.name)-1+40]>0)
					{
						gameObject.SetActive(false);
					}
				}	
			}
			if (RamboState.mode == 3) {
				
				if(RamboState.state_continue == 0)
				{
					if(RamboState.state_level3[int.Parse(gameObject.name)-1]>0)
					{
						gameObject.SetActive(false);
					}
				}
				if(RamboState.state_continue == 1)
				{
					if(RamboState.state_level3[int.Parse(gameObject.name)-1+10]>0)
					{
						gameObject.SetActive(false);
					}
				}		
				
				if(RamboState.state_continue == 2)
				{
					if(RamboState.state_level3[int.Parse(gameObject.name)-1+20]>0)
					{
						gameObject.SetActive(false);
					}
				}		
				if(RamboState.state_continue == 3)
				{
					if(RamboState.state_level3[int.Parse(gameObject.name)-1+30]>0)
					{
						gameObject.SetActive(false);
					}
				}
				
				if(RamboState.state_continue == 4)
				{
					if(RamboState.state_level3[int.Parse(gameObject.name)-1+40]>0)
					{
						gameObject.SetActive(false);
					}
				}	
			}
		
	}
}
