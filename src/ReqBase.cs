/*
 * Base of the serializable request bodies that are sent to the galaxy server as JSON.
 */
using System;

[Serializable]
public class ReqBase
{
}
