/*
 * An empty MonoBehaviour that adds no fields or behaviour of its own.
 */
using UnityEngine;

public class UIChartProducerItemEntry : MonoBehaviour
{
}
