/*
 * Base class for consumable items: a count with a cap, plus add, use and save hooks that
 * subclasses override.
 */
using UnityEngine;

public class Item : MonoBehaviour {
	protected int currentNum;
	public int MAX_NUM=5;

	public virtual void AddItem(){

	}

	public virtual void UseItem(){
		
	}
	public virtual void SaveData(int num){

	}
	
}
