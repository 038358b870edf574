/*
 * Contracts for requesting an update slot for a version and reporting the outcome. The request
 * only exposes a getter, while every member of the result is settable.
 */
using Garmedor.Serialization;
using System;

namespace Garmedor.Sis.Sics.Interfaces.Update
{
    public enum RequestUpdateSlotResult
    {
        Success = 0,
        InvalidVersion = 1,
        VersionAlreadyExists = 2,
        UpdateAlreadyInProgress = 3
    }

    public interface IRequestUpdateSlotMessage
    {
        SerializableVersion Version { get; }
    }

    public interface IRequestUpdateSlotResultMessage
    {
        SerializableVersion Version { get; set; }

        RequestUpdateSlotResult Result { get; set; }

        string FileId { get; set; }
    }
}
