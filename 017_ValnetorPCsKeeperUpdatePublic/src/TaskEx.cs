/*
 * Queues an action on the thread pool through Task.Run.
 */
using System;
using System.Threading.Tasks;

namespace Valnetor.PCsKeeper.Update.Public
{
    public static class TaskEx
    {
        public static Task Run(Action action)
        {
            return Task.Run(action);
        }
    }
}
