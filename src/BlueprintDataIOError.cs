/*
 * Result codes for blueprint data input and output, with OK as 0 and each other value naming a
 * failure.
 */
using System.Security.Cryptography;
using UnityEngine;

public enum BlueprintDataIOError
{
    OK,
    FileIOError,
    HeaderDataError,
    HeaderTooLong,
    MD5CannotMatch,
    DataCorruption
}
