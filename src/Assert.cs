/*
 * Checks a condition and, when it fails, writes the message to the Unity console with
 * Debug.LogError; no check throws, so execution goes on past a failed one. Each check has a
 * one-argument form that forwards to its two-argument form with a default message, and IsTrue and
 * IsNull forward to True and Null.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public static class Assert
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void True(bool expression)
    {
        True(expression, "Assertion failed: expression is not true.");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void True(bool expression, string message)
    {
        if (!expression)
        {
            Debug.LogError(message);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Positive(int number)
    {
        Positive(number, "Assertion failed: number is not positive.");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Positive(int number, string message)
    {
        // Zero fails here as well as any negative number, so Positive(0) logs the message.
        if (number <= 0)
        {
            Debug.LogError(message);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Zero(int number)
    {
        Zero(number, "Assertion failed: number is not zero.");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Zero(int number, string message)
    {
        if (number != 0)
        {
            Debug.LogError(message);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void False(bool expression)
    {
        False(expression, "Assertion failed: expression is not false.");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void False(bool expression, string message)
    {
        if (expression)
        {
            Debug.LogError(message);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Null(object obj)
    {
        Null(obj, "Assertion failed: object is not null.");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Null(object obj, string message)
    {
        // The parameter is typed object, so this is a reference comparison and Unity's overloaded
        // null check does not apply: a destroyed Unity object still counts as not null and logs
        // the message.
        if (obj != null)
        {
            Debug.LogError(message);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void IsTrue(bool expression)
    {
        True(expression);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void IsNull(object obj)
    {
        Null(obj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void NotNull(object obj)
    {
        NotNull(obj, "Assertion failed: object is null.");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void NotNull(object obj, string message)
    {
        // Reference comparison on object as well: a destroyed Unity object passes this check
        // because the reference itself is not null.
        if (obj == null)
        {
            Debug.LogError(message);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CannotBeReached()
    {
        CannotBeReached("Assertion failed: code should not be reached.");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CannotBeReached(string message)
    {
        // Logs with no condition; the call site alone marks the path as one that should not run.
        Debug.LogError(message);
    }
}
