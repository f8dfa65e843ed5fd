/*
 * Raises chosen mesh vertices and polygon collider points by 0.01 or 0.015 per frame while bend is
 * true, for at most ten frames, then lowers them by the same steps once it is false, so the shape
 * moves between its start and a bent pose.
 */
using UnityEngine;

public class Bend : MonoBehaviour {
	private Mesh mesh;
	private PolygonCollider2D pcollider;
	/// <summary>
	/// Working copies; edits only take effect when assigned back to the mesh and the collider, as
	/// both branches do.
	/// </summary>
	private Vector3[] vertices;
	private Vector2[] colliderPoints;
	public bool bend = false;
	
	/// <summary>
	/// Number of steps applied, kept between 0 and 10.
	/// </summary>
	int counter;
	
	void Start () {
		mesh = GetComponent<MeshFilter>().mesh;
		vertices = mesh.vertices;
		pcollider = GetComponent<PolygonCollider2D>();
        colliderPoints = pcollider.points;
	}
	void Update () {
		
		if (pcollider == null)
		    return;
		
		if (bend)
		{
			if(counter < 10)
			{
				// Indices go up to 9, so the mesh and the collider each need at least ten points.
				vertices[1].y+= 0.01f;
			    colliderPoints[1].y+= 0.015f;
			    vertices[3].y+= 0.01f;
			    colliderPoints[3].y+= 0.01f; 
			    vertices[4].y+= 0.015f;
			    colliderPoints[2].y+= 0.015f;
			    vertices[5].y+= 0.015f;
			    colliderPoints[6].y+= 0.01f;
			    vertices[6].y+= 0.015f;
			    colliderPoints[7].y+= 0.015f;
			    vertices[7].y+= 0.015f;
			    colliderPoints[8].y+= 0.015f;
			    vertices[8].y+= 0.01f;
			    colliderPoints[9].y+= 0.01f;
			    vertices[9].y+= 0.01f;
			    colliderPoints[0].y+= 0.01f;
				
			    mesh.vertices = vertices;
			    pcollider.points = colliderPoints;
				counter++;
			}
		}
		else
		{
			if(counter > 0)
			{
				vertices[1].y-= 0.01f;
			    colliderPoints[1].y-= 0.015f;
			    vertices[3].y-= 0.01f;
			    colliderPoints[3].y-= 0.01f; 
			    vertices[4].y-= 0.015f;
			    colliderPoints[2].y-= 0.015f;
			    vertices[5].y-= 0.015f;
			    colliderPoints[6].y-= 0.01f;
			    vertices[6].y-= 0.015f;
			    colliderPoints[7].y-= 0.015f;
			    vertices[7].y-= 0.015f;
			    colliderPoints[8].y-= 0.015f;
			    vertices[8].y-= 0.01f;
			    colliderPoints[9].y-= 0.01f;
			    vertices[9].y-= 0.01f;
			    colliderPoints[0].y-= 0.01f;
				
			    mesh.vertices = vertices;
			    pcollider.points = colliderPoints;
				counter--;
			}
		}
	}
}
