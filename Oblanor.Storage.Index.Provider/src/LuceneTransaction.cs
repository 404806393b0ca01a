/*
 * Tracks at most one open transaction with a flag and a single-slot semaphore held while it is
 * open. Open and Commit switch the flag atomically, so only the call that changes it takes or
 * releases the semaphore, and repeated calls do nothing.
 */
using System;
using System.Threading.Tasks;

namespace Oblanor.Storage.Index.Provider
{
    internal class LuceneTransaction
    {
        private int transaction;
        private readonly System.Threading.SemaphoreSlim semaphore = new System.Threading.SemaphoreSlim(1, 1);

        public bool HasOpenTransaction
        {
            get
            {
                return transaction != 0;
            }
        }

        public void OpenTransaction()
        {
            if (0 == System.Threading.Interlocked.CompareExchange(ref transaction, 1, 0))
                semaphore.Wait();
        }

        public void CommitTransaction()
        {
            if (1 == System.Threading.Interlocked.CompareExchange(ref transaction, 0, 1))
                semaphore.Release();
        }

        public async Task WaitForCommitAsync(TimeSpan timeout)
        {
            if (semaphore.CurrentCount == 0)
            {
                // Takes the slot only to learn that it is free and returns it at once. A timeout
                // is an error only while a transaction is still open.
                if (await semaphore.WaitAsync(timeout))
                    semaphore.Release();
                else if (transaction != 0)
                    throw new TimeoutException();
            }
        }
    }
}
