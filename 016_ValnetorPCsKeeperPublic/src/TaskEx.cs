/*
 * Runs work on the thread pool (the .NET 4.0 TaskEx.Run the client code was written against).
 */
using System;
using System.Threading.Tasks;

namespace Valnetor.PCsKeeper.Public
{
    public static class TaskEx
    {
        public static Task Run(Action action)
        {
            return Task.Run(action);
        }

        public static Task<T> Run<T>(Func<T> function)
        {
            return Task.Run(function);
        }
    }
}
