using UnityEngine;

/*
	
	To instantiate a decoration you need to set up a prefab for it and then give the inspector the reference to it
 	and the number of maximimum copies for any given object in the scene.
	Example: you want 5 clouds, 3 big rocks and 2 rocks? You have to create 3 prefabs for each of those, r_cloud, r_brock and r_rock;
 	if for example your clouds prefab is called r_cloud under Resources/Decorations/ then
 	set in the unity inspector decorations[0] (first element of the array) to r_cloud and
	 maxNumberOfDecorations[0] to 5

		It works like this because you'll want to set different parameters for spawning different kinds of objects.

*/

public class DecorationManager : MonoBehaviour {

	public GameObject[] decorations;

	public int[] maxNumberOfDecorations; 
 
	public float arenaHorLimitOuter;
	public float arenaVerLimitOuter;

	public float arenaHorLimitInner;
	public float arenaVerLimitInner;

	// Use this for initialization
	void Start () {

		for (int i = 0; i < decorations.Length; i++) {
			// maxNumberOfDecorations needs an entry for each decoration. The bound is drawn again
			// on each pass and the loop stops when j reaches a new draw, so the count never goes
			// above maxNumberOfDecorations[i].
			for (int j = 0; j < Random.Range(0, maxNumberOfDecorations[i] + 1); j++) {

				Instantiate (decorations [i], randomInRing (), Quaternion.identity);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	Vector3 randomInRing () {   // generazione random dell'oggetto all'interno di una 'cornice' che si forma tra due rettangoli concentrici.

		// Each axis has a positive and a negative band between the inner and outer limits.
		// Example: inner 8 and outer 10 give 8..10 and -10..-8.
		float POSITIVE_X = Random.Range(arenaHorLimitInner, arenaHorLimitOuter);
		float NEGATIVE_X = Random.Range(-arenaHorLimitOuter, -arenaHorLimitInner);

		float POSITIVE_Y = Random.Range(arenaVerLimitInner, arenaVerLimitOuter);
		float NEGATIVE_Y = Random.Range(-arenaVerLimitOuter, -arenaVerLimitInner);

		// spawnHor places the object in the left or right band at any height inside the outer
		// limit. spawnVer places it in the top or bottom band at any width. Together they fill the
		// whole frame, corners included.
		Vector3 spawnHor=	new Vector3 (Random.Range(0, 2) == 0 ? POSITIVE_X : NEGATIVE_X, Random.Range(-arenaVerLimitOuter, arenaVerLimitOuter), 1);
		Vector3 spawnVer = new Vector3 (Random.Range(-arenaHorLimitOuter, arenaHorLimitOuter), Random.Range(0, 2) == 0 ? POSITIVE_Y : NEGATIVE_Y, 1);
		

		// The int Random.Range(0, 2) gives only 0 or 1, so each side has an even chance.
		return Random.Range(0, 2) == 0 ? spawnHor : spawnVer;
	}
}
