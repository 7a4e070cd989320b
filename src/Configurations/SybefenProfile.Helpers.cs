/*
 * Supplies static helper conversions to the partial AutoMapper profile, so mapping rules can turn
 * message-broker requests, query models and domain responses into one another. Paging cursors go
 * both ways: a cursor on an incoming request or query is Base64-decoded into UTF-8 text for the
 * query layer, and a NextCursor from a domain response is encoded back to Base64, so clients only
 * ever handle opaque tokens. Other helpers flatten a person, a card or an area into a string
 * dictionary, default the page size, trim text and collect a user's division ids. None of the
 * helpers depends on any other, so they can be called in any order.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using Ixdalin.MessageBroker.Contracts.RequestResponse.CredentialHolders;
using Ixdalin.MessageBroker.Contracts.RequestResponse.Areas;
using Ixdalin.MessageBroker.Contracts.RequestResponse.DeviceTypes;
using Ixdalin.MessageBroker.Contracts.RequestResponse.Devices;
using Ixdalin.MessageBroker.Contracts.RequestResponse.Credentials;
using Ixdalin.Sybefen.Services.Models.Credentials;
using Ixdalin.Sybefen.Services.Models.Configurations;
using System;
using Ixdalin.MessageBroker.Contracts.Payloads;
using Ixdalin.Sybefen.Infrastructure.Models;
using Ixdalin.MessageBroker.Contracts.RequestResponse.CommandTypes;
using Ixdalin.MessageBroker.Contracts.RequestResponse.EventTypes;
using Ixdalin.Sybefen.Services.Models.Events;
using Ixdalin.Sybefen.Services.Models.Commands;
using Ixdalin.MessageBroker.Contracts.RequestResponse;
using System.Collections;
using System.Globalization;
using Ixdalin.Sybefen.Queries.Models;
using Ixdalin.Sybefen.Services.Models;
using Area = Ixdalin.Sybefen.Services.Models.Configurations.Area;

namespace Ixdalin.Sybefen.Services.Configurations
{
    public partial class SybefenProfile : Profile
    {
        /// <summary>
        /// Falls back to 1000 only when the request or its Limit is null, so a Limit of 50 yields
        /// 50 and an explicit 0 stays 0.
        /// </summary>
        private static int MapLimit(PagingRequest? pagingRequest)
        {
            return pagingRequest?.Limit ?? 1000;
        }

        /// <summary>
        /// Returns null for a null person so the destination member stays null; otherwise the
        /// dictionary may be empty when no field is set. The keys are the literal texts shown,
        /// prefix included, and each is added at most once, so Add never meets a duplicate.
        /// </summary>
        private static IDictionary<string, string>? GetAccessProperties(Persons? person)
        {
            if (person == null)
            {
                return null;
            }

            var accessProperties = new Dictionary<string, string>();

            if (person.Sex.HasValue)
            {
                // The invariant culture gives the same text for the value whatever the current
                // thread culture is.
                accessProperties.Add("CredentialHolderPropertiesKeys.Sex", person.Sex.Value.ToString(CultureInfo.InvariantCulture));
            }

            // The birth date is copied as stored text with no parsing, and an empty string is left
            // out.
            if (!string.IsNullOrEmpty(person.Dateofbirth))
            {
                accessProperties.Add("CredentialHolderPropertiesKeys.BirthDate", person.Dateofbirth);
            }

            if (person.PersclassNavigation != null)
            {
                // Only the navigation object is checked for null, so the stored value can be a
                // null Displaytextcustomer, which a Dictionary<string, string> accepts.
                accessProperties.Add("CredentialHolderPropertiesKeys.PersClass", person.PersclassNavigation.Displaytextcustomer);
            }

            // The company name is added only when a company is linked and its name is non-empty.
            if (person.Company != null && !string.IsNullOrEmpty(person.Company.Name))
            {
                accessProperties.Add("CredentialHolderPropertiesKeys.CompanyName", person.Company.Name);
            }

            return accessProperties;
        }

        /// <summary>
        /// Builds the credential counterpart of the person properties: null card gives null, and
        /// each field is added only when present, so an empty card gives an empty dictionary.
        /// </summary>
        private static IDictionary<string, string>? GetAccessProperties(Cards? card)
        {
            if (card == null)
            {
                return null;
            }

            var accessProperties = new Dictionary<string, string>();

            if (!string.IsNullOrEmpty(card.Cardno))
            {
                accessProperties.Add("CredentialPropertiesKeys.CredentialNo", card.Cardno);
            }

            if (!string.IsNullOrEmpty(card.Persid))
            {
                accessProperties.Add("CredentialPropertiesKeys.CredentialHolderId", card.Persid);
            }

            if (card.Validfrom.HasValue)
            {
                // The "u" format string gives the culture-invariant sortable pattern yyyy-MM-dd
                // HH:mm:ssZ, so both validity bounds compare correctly as text.
                accessProperties.Add("CredentialPropertiesKeys.ValidFromDate", card.Validfrom.Value.ToString("u"));
            }

            if (card.Validuntil.HasValue)
            {
                accessProperties.Add("CredentialPropertiesKeys.ValidUntilDate", card.Validuntil.Value.ToString("u"));
            }

            return accessProperties;
        }

        /// <summary>
        /// A null request paging block or an empty cursor gives null, meaning start from the first
        /// page; a non-empty cursor such as "YWJj" decodes to "abc". Text that is not valid Base64
        /// makes Convert.FromBase64String throw FormatException.
        /// </summary>
        private static string? MapCursor(ICredentialHolderRequest src)
        {
            if (!string.IsNullOrEmpty(src.PagingRequest?.Cursor))
            {
                return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(src.PagingRequest?.Cursor!));
            }

            return null;
        }

        /// <summary>
        /// Same decoding as the request variant, but reads the cursor carried directly on the query
        /// model.
        /// </summary>
        private static string? MapCursor(CredentialHolderQuery src)
        {
            if (!string.IsNullOrEmpty(src.Cursor))
            {
                return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(src.Cursor));
            }

            return null;
        }

        /// <summary>
        /// Inverse of the decoders: a NextCursor of "abc" becomes "YWJj", and a null or empty
        /// NextCursor gives null.
        /// </summary>
        private static string MapCursor(CredentialHolderDomainQueryResponse src)
        {
            if (!string.IsNullOrEmpty(src.NextCursor))
            {
                return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(src.NextCursor));
            }

            return null;
        }

        /// <summary>
        /// Credential requests use the same decode rule as credential-holder requests: null or
        /// empty gives null, otherwise Base64 to UTF-8.
        /// </summary>
        private static string? MapCursor(ICredentialRequest src)
        {
            if (!string.IsNullOrEmpty(src.PagingRequest?.Cursor))
            {
                return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(src.PagingRequest?.Cursor!));
            }

            return null;
        }

        private static string? MapCursor(CredentialQuery src)
        {
            if (!string.IsNullOrEmpty(src.Cursor))
            {
                return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(src.Cursor));
            }

            return null;
        }

        /// <summary>
        /// Encodes the credential NextCursor with the same UTF-8 then Base64 steps that the
        /// decoders reverse.
        /// </summary>
        private static string MapCursor(CredentialDomainQueryResponse src)
        {
            if (!string.IsNullOrEmpty(src.NextCursor))
            {
                return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(src.NextCursor));
            }

            return null;
        }

        /// <summary>
        /// Area requests follow the same decoding rule, so cursors issued by the area response
        /// encoder round-trip unchanged.
        /// </summary>
        private static string? MapCursor(IAreasRequest src)
        {
            if (!string.IsNullOrEmpty(src.PagingRequest?.Cursor))
            {
                return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(src.PagingRequest?.Cursor!));
            }

            return null;
        }

        private static string? MapCursor(AreaQuery src)
        {
            if (!string.IsNullOrEmpty(src.Cursor))
            {
                return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(src.Cursor));
            }

            return null;
        }

        private static string MapCursor(AreaDomainQueryResponse src)
        {
            if (!string.IsNullOrEmpty(src.NextCursor))
            {
                return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(src.NextCursor));
            }

            return null;
        }

        /// <summary>
        /// Null and empty input are returned as they are, and anything else loses outer whitespace,
        /// so "  a b " becomes "a b".
        /// </summary>
        private static string? Trim(string property)
        {
            if (!string.IsNullOrEmpty(property))
            {
                return property.Trim();
            }

            return property;
        }

        private static List<string> GetAreaCategories(Area area)
        {
            var categories = new List<string>();

            return categories;
        }

        /// <summary>
        /// A null area gives null; otherwise the area passed in is changed in place before its
        /// dictionary is returned.
        /// </summary>
        private static IDictionary<string, string>? GetAreaProperties(Area area)
        {
            if (area == null)
            {
                return null;
            }

            // The new dictionary is stored on the area itself, so later reads of area.Properties
            // see the same instance as the mapped result.
            if (area.Properties == null)
            {
                area.Properties = new Dictionary<string, string>();
            }

            // This sets "MaxNo" in the area's own Properties dictionary, so the caller gets back
            // that same instance. A "MaxNo" key already there is replaced, so mapping one area
            // twice gives the same result.
            area.Properties[Area.MaxNoString] = area.MaxNo.ToString();

            return area.Properties;
        }

        /// <summary>
        /// Command-type requests use the shared decoding rule: null or empty gives null, otherwise
        /// Base64 to UTF-8.
        /// </summary>
        private static string? MapCursor(ICommandTypesRequest src)
        {
            if (!string.IsNullOrEmpty(src.PagingRequest?.Cursor))
            {
                return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(src.PagingRequest?.Cursor!));
            }

            return null;
        }

        private static string? MapCursor(CommandTypeQuery src)
        {
            if (!string.IsNullOrEmpty(src.Cursor))
            {
                return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(src.Cursor));
            }

            return null;
        }

        /// <summary>
        /// Encoding for command-type responses mirrors the two decoders above it.
        /// </summary>
        private static string MapCursor(CommandTypeDomainQueryResponse src)
        {
            if (!string.IsNullOrEmpty(src.NextCursor))
            {
                return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(src.NextCursor));
            }

            return null;
        }

        /// <summary>
        /// Device requests and device queries decode cursors the same way as every other resource.
        /// </summary>
        private static string? MapCursor(IDevicesRequest src)
        {
            if (!string.IsNullOrEmpty(src.PagingRequest?.Cursor))
            {
                return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(src.PagingRequest?.Cursor!));
            }

            return null;
        }

        private static string? MapCursor(DeviceQuery src)
        {
            if (!string.IsNullOrEmpty(src.Cursor))
            {
                return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(src.Cursor));
            }

            return null;
        }

        /// <summary>
        /// The device NextCursor is Base64-encoded so a client can send it back to the request
        /// decoder.
        /// </summary>
        private static string MapCursor(DeviceDomainQueryResponse src)
        {
            if (!string.IsNullOrEmpty(src.NextCursor))
            {
                return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(src.NextCursor));
            }

            return null;
        }

        /// <summary>
        /// Device-type requests apply the same decode rule, with null for a missing or empty
        /// cursor.
        /// </summary>
        private static string? MapCursor(IDeviceTypesRequest src)
        {
            if (!string.IsNullOrEmpty(src.PagingRequest?.Cursor))
            {
                return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(src.PagingRequest?.Cursor!));
            }

            return null;
        }

        private static string? MapCursor(DeviceTypeQuery src)
        {
            if (!string.IsNullOrEmpty(src.Cursor))
            {
                return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(src.Cursor));
            }

            return null;
        }

        private static string MapCursor(DeviceTypeDomainQueryResponse src)
        {
            if (!string.IsNullOrEmpty(src.NextCursor))
            {
                return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(src.NextCursor));
            }

            return null;
        }

        /// <summary>
        /// Event-type requests, queries and responses use the same decode and encode pair as the
        /// other resources.
        /// </summary>
        private static string? MapCursor(IEventTypesRequest src)
        {
            if (!string.IsNullOrEmpty(src.PagingRequest?.Cursor))
            {
                return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(src.PagingRequest?.Cursor!));
            }

            return null;
        }

        private static string? MapCursor(EventTypeQuery src)
        {
            if (!string.IsNullOrEmpty(src.Cursor))
            {
                return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(src.Cursor));
            }

            return null;
        }

        private static string MapCursor(EventTypeDomainQueryResponse src)
        {
            if (!string.IsNullOrEmpty(src.NextCursor))
            {
                return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(src.NextCursor));
            }

            return null;
        }

        /// <summary>
        /// A null context gives an empty sequence, and a null GrantedDivisions also gives an empty
        /// list, so callers never get null. Otherwise the Key of each granted-division entry is
        /// copied into a new list in enumeration order.
        /// </summary>
        private static IEnumerable<string> GetDivisionIds(UserContext? userContext)
        {
            if (userContext == null)
            {
                return Enumerable.Empty<string>();
            }

            return userContext?.GrantedDivisions?.Select(x => x.Key)?.ToList() ?? new List<string>();
        }
    }
}
