/*
 * The behaviour that holds the web requests of a scene; the test scene script refers to it.
 */
using UnityEngine;

namespace DSPWeb
{
	public class HttpManager : MonoBehaviour
	{
	}
}
