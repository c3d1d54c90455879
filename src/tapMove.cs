/*
 * Scrolls listss so that the pointer pointtap stays in view, using steps of 117 local units.
 */
using UnityEngine;

public class tapMove : MonoBehaviour
{
	public GameObject pointtap;

	public GameObject listss;

	private void Update()
	{
		// Each check runs every frame, so the list keeps stepping while the pointer stays out of
		// range. Below -170 the list moves up, and from 150 to 280 it moves down. Above 285 its y
		// is set back to 0, and from 280 to 285 nothing changes.
		if (this.pointtap.transform.localPosition.y < -170f)
		{
			this.listss.transform.localPosition = new Vector3(this.listss.transform.localPosition.x, this.listss.transform.localPosition.y + 117f, this.listss.transform.localPosition.z);
		}
		if (this.pointtap.transform.localPosition.y > 150f && this.pointtap.transform.localPosition.y < 280f)
		{
			this.listss.transform.localPosition = new Vector3(this.listss.transform.localPosition.x, this.listss.transform.localPosition.y - 117f, this.listss.transform.localPosition.z);
		}
		if (this.pointtap.transform.localPosition.y > 285f)
		{
			this.listss.transform.localPosition = new Vector3(this.listss.transform.localPosition.x, 0f, this.listss.transform.localPosition.z);
		}
	}
}
