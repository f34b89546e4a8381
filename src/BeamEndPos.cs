/*
 * Keeps the object level with its root's y. It starts at x 0 and eases toward x 9, also in the
 * editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class BeamEndPos : MonoBehaviour {
	
	void OnEnable () {
		transform.position = new Vector3( 0, transform.root.transform.position.y, 0 );
	}
	
	void Update () {
		transform.position = Vector3.Lerp( transform.position, new Vector3( 9, transform.root.transform.position.y, transform.position.z ), Time.deltaTime * 2.5f );
	}
}
