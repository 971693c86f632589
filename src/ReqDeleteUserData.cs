/*
 * A serializable request body, derived from ReqBase, that carries a user id and a platform.
 */
using System;

[Serializable]
public class ReqDeleteUserData : ReqBase
{
    public ulong userId;

    public int platform;
}
