using System;
using System.Collections.Generic;

namespace Ixdalin.Sybefen.Services.Models.Events
{
    /// <summary>
    /// An access-control event. The parameterless constructor applies no checks and leaves
    /// Properties null.
    /// </summary>
    public class AcsEvent
    {
        public AcsEvent()
        {
        }

        /// <summary>
        /// DeviceId, CredentialHolderId and CredentialId are optional and are stored without
        /// checks, so null is allowed.
        /// </summary>
        public AcsEvent(string id, long offset, string eventTypeId, DateTimeOffset creationTime, DateTimeOffset loggedTime, string deviceId, string credentialHolderId,
            string credentialId, IDictionary<string, string> properties = null)
        {
            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException(nameof(id));
            }
            // Offset must be zero or greater. Zero is accepted, while -1 throws
            // ArgumentOutOfRangeException.
            if (offset < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(offset));
            }
            // EventTypeId is required in the same way as Id, with an empty string treated like
            // null.
            if (String.IsNullOrEmpty(eventTypeId))
            {
                throw new ArgumentNullException(nameof(eventTypeId));
            }

            Id = id;
            Offset = offset;
            EventTypeId = eventTypeId;
            // The two timestamps are stored as given. No ordering between CreationTime and
            // LoggedTime is enforced here.
            CreationTime = creationTime;
            LoggedTime = loggedTime;
            DeviceId = deviceId;
            CredentialHolderId = credentialHolderId;
            CredentialId = credentialId;
            // Omitted or null properties become an empty dictionary.
            Properties = properties ?? new Dictionary<string, string>();
        }

        /// <summary>
        /// Event Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Event Type Id
        /// </summary>
        public string EventTypeId { get; set; }

        /// <summary>
        /// Offset
        /// </summary>
        public long Offset { get; set; }

        /// <summary>
        /// Id of the device associated with this event
        /// </summary>
        public string DeviceId { get; set; }

        /// <summary>
        /// Id of the CredentialHolder associated with this event
        /// </summary>
        public string CredentialHolderId { get; set; }

        /// <summary>
        /// id of the Credential associated with this event
        /// </summary>
        public string CredentialId { get; set; }

        /// <summary>
        /// Creation Time of this event
        /// </summary>
        public DateTimeOffset CreationTime { get; set; }

        /// <summary>
        /// Time this event is logged
        /// </summary>
        public DateTimeOffset LoggedTime { get; set; }

        /// <summary>
        /// Properties of this event
        /// </summary>
        public IDictionary<string, string> Properties { get; set; }
    }
}
