/*
 * Declares a class with no fields and an empty constructor.
 */
using UnityEngine;

public class CannonManager  {

	public CannonManager() {
		
	}


	
	
}
