/*
 * Wraps a ReaderWriterLockSlim, held in the public rw_lock field, with enter and exit calls for
 * read, upgradeable read and write, and on Dispose releases what the calling thread still holds,
 * so it can close a using block. Neither constructor creates rw_lock; it has to be assigned before
 * any Enter or Exit call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;

public class LockScopeHandle : IDisposable
{
    public ReaderWriterLockSlim rw_lock;

    public SpinLock spin_lock;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public LockScopeHandle()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public LockScopeHandle(SpinLock _spinLock)
    {
        spin_lock = _spinLock;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void EnterRead()
    {
        rw_lock.EnterReadLock();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ExitRead()
    {
        rw_lock.ExitReadLock();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void EnterUpgradeableRead()
    {
        rw_lock.EnterUpgradeableReadLock();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ExitUpgradeableRead()
    {
        rw_lock.ExitUpgradeableReadLock();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void EnterWrite()
    {
        rw_lock.EnterWriteLock();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ExitWrite()
    {
        rw_lock.ExitWriteLock();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose()
    {
        // A handle whose lock was never assigned disposes as a no-op.
        if (rw_lock == null)
        {
            return;
        }
        // The Is...Held checks refer to the calling thread, so Dispose on another thread releases
        // nothing. Write is exited before upgradeable read, and that before read, the reverse of
        // the order in which an upgrade takes them.
        if (rw_lock.IsWriteLockHeld)
        {
            rw_lock.ExitWriteLock();
        }
        if (rw_lock.IsUpgradeableReadLockHeld)
        {
            rw_lock.ExitUpgradeableReadLock();
        }
        if (rw_lock.IsReadLockHeld)
        {
            rw_lock.ExitReadLock();
        }
    }
}
