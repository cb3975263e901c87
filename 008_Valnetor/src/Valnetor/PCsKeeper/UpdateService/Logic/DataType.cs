/*
 * Enumerates the three payload formats, JSON, form fields or raw stream, with no behavior
 * attached.
 */
using Valnetor.PCsKeeper.Update.Entity;
using Valnetor.PCsKeeper.Update.Public;
using System.IO;
using Newtonsoft.Json;
using Valnetor.PCsKeeper.UpdateService.Logic;
using System.Web;
namespace Valnetor.PCsKeeper.UpdateService.Logic
{
    /// <summary>
    /// Members get implicit values 0, 1 and 2 in declared order, so reordering changes their
    /// numbers.
    /// </summary>
    public enum DataType
    {
        Json,
        Form,
        Stream
    }
}
