/*
 * Each time the object is enabled, makes sure one instance of characterPrefab exists as its child.
 * The instance takes this object's local scale, rotation and position, and this object's layer is
 * applied to its whole hierarchy. Later enables reuse the existing instance and only reapply these
 * values.
 */
using UnityEngine;

public class CharactersSpawner : MonoBehaviour {
	
	public GameObject characterPrefab;
	GameObject spawnedObject;
	
	void OnEnable()
	{
		SpawnObject();
	}
	
	//	Helper functions
	//Recursively change layer on children
	void ChangeLayerOnChildren(GameObject spawnedObject, int aLayer)
    {   
	    // Lets the recursion stop safely on a null object.
	    if (spawnedObject == null) 
    	    return;
			
        spawnedObject.layer = aLayer;
        foreach(Transform childTransform in spawnedObject.transform)
        {
            ChangeLayerOnChildren(childTransform.gameObject, aLayer);
        }
    }
	
	void SpawnObject(bool bForce = false)
	{
		if(characterPrefab != null)
		{
			// Without bForce an existing instance is kept and only updated. With bForce the old
			// one is destroyed after a one-second delay and replaced at once.
			if(spawnedObject == null || bForce) {
				DestroySpawned();
				spawnedObject =  Instantiate(characterPrefab) as GameObject;
			}
			spawnedObject.transform.localScale = transform.localScale;
			spawnedObject.transform.localRotation = transform.localRotation;
			spawnedObject.transform.localPosition = transform.localPosition;
			
			if( gameObject != null)
			{
	 			ChangeLayerOnChildren(spawnedObject, gameObject.layer);
			}
			spawnedObject.transform.parent = transform;
		}
	}
	
	void DestroySpawned()
	{
		if(spawnedObject != null)
		{
            Destroy(spawnedObject, 1f);
		}
	}
	
	void Update ()
	{
		
	}
}
