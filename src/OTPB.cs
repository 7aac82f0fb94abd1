/*
 * Empty component that runs in edit mode and adds no behaviour.
 */
using UnityEngine;

[ExecuteInEditMode]
public class OTPB : MonoBehaviour
{
	public OTPB()
	{
	}
}
