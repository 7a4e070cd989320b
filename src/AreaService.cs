/*
 * Turns a domain area query into a Sybefen area query, runs it, and converts each returned record
 * into an Area. For each record, ConvertAsync fetches every ENTRANCE device and keeps the doors
 * whose source or destination area property equals the area's id. It collects the READER devices
 * grouped under those doors, and the model of a door leading into the area can set the area type.
 * The paging cursor is passed through unchanged from the request to the query layer and back from
 * its result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Queries;
using Ixdalin.Sybefen.Queries.Models;
using Ixdalin.Sybefen.Services.Configurations;
using Ixdalin.Sybefen.Services.Constants;
using Ixdalin.Sybefen.Services.Models.Configurations;
using Microsoft.Extensions.Logging;
using Resources = Ixdalin.Sybefen.Services.Properties.Resources;

namespace Ixdalin.Sybefen.Services
{
    public class AreaService : IAreaService
    {
        private readonly ILogger<AreaService> _logger;
        private readonly IAreaQueries _areaQueries;
        private readonly IDeviceQueries _deviceQueries;
        /// <summary>
        /// Every dependency is required, so a missing one fails when the service is built rather
        /// than on the first query.
        /// </summary>
        public AreaService(ILogger<AreaService> logger, IAreaQueries areaQueries, IDeviceQueries deviceQueries)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _areaQueries = areaQueries ?? throw new ArgumentNullException(nameof(areaQueries));
            _deviceQueries = deviceQueries ?? throw new ArgumentNullException(nameof(deviceQueries));
        }
        public async Task<AreaDomainQueryResponse> QueryAsync(AreaDomainQuery query)
        {
            if (query == null)
            {
                throw new ArgumentNullException(nameof(query));
            }
            // Limit and Cursor are forwarded as given. DivisionIds is copied with ToArray, so a
            // null DivisionIds throws ArgumentNullException here.
            var sybefenQuery = new SybefenAreaQuery
            {
                DivisionIds = query.DivisionIds.ToArray(),
                Limit = query.Limit,
                Cursor = query.Cursor
            };
            // AreaId and AreaTypeId are applied only when non-empty, so an empty value means no
            // filter on that field.
            if (!string.IsNullOrEmpty(query.AreaId))
            {
                sybefenQuery.AreaId = query.AreaId;
            }
            if (!string.IsNullOrEmpty(query.AreaTypeId))
            {
                // Parsing ignores case, so "parking" becomes AreaType.Parking and its numeric
                // value is sent; an unknown name fails the whole query with ArgumentException.
                if (!Enum.TryParse(query.AreaTypeId, true, out AreaType areaType))
                {
                    throw new ArgumentException($"Invalid area type {query.AreaTypeId}");
                }
                sybefenQuery.AreaTypeId = (int)areaType;
            }
            var queryResult = await _areaQueries.QueryAsync(sybefenQuery);
            var areas = new List<Area>();
            // Records are converted one at a time, each awaiting its own device lookups, so
            // results keep the order of the query layer.
            foreach (var sybefenArea in queryResult.Records)
            {
                var area = await ConvertAsync(sybefenArea);
                areas.Add(area);
            }
            return new AreaDomainQueryResponse
            {
                Results = areas,
                NextCursor = queryResult.NextCursor
            };
        }
        private async Task<Area> ConvertAsync(SybefenArea sybefenArea)
        {
            // The type starts as Default and the parking flag overrides it. After that no door can
            // change it, because the door override below requires a non-Parking type.
            AreaType areaType = AreaType.Default;
            string areaTypeName = Resources.TName_Area_Default;
            if (sybefenArea.IsParking)
            {
                areaType = AreaType.Parking;
                areaTypeName = Resources.TName_Area_Parking;
            }
            var readers = new List<string>();
            // The full ENTRANCE list is fetched again for every area converted.
            var doorDevices = await _deviceQueries.GetAllAsync(new SybefenDeviceQuery { Family = "ENTRANCE" });
            foreach (var doorDevice in doorDevices)
            {
                var properties = doorDevice.GetProperties();
                // A door counts only when it carries both the source and the destination property
                // and one of them equals this area's id. A door missing either property is
                // ignored, including for readers.
                if (properties.TryGetValue(AreaConstants.AreaSrcParameter, out string areaSrcId) && properties.TryGetValue(AreaConstants.AreaDestParameter, out string areaDestId) &&
                    (areaSrcId == sybefenArea.Id || areaDestId == sybefenArea.Id))
                {
                    // Only doors leading into this area (destination matches, source differs)
                    // whose Type is listed in AreaInfoPerDoorModel can set the type. For example,
                    // a door from A into B affects B but not A. A later door overrides an earlier
                    // one, and once the type is no longer Default the change is logged as a
                    // warning.
                    if (areaSrcId != sybefenArea.Id && areaType != AreaType.Parking && AreaConstants.AreaInfoPerDoorModel.TryGetValue(doorDevice.Type, out AreaInfo areaInfo))
                    {
                        if (areaType != AreaType.Default)
                        {
                            _logger.LogWarning($"Changing area type from {areaType} into {areaInfo.AreaType} for area {sybefenArea.Name}, check config");
                        }
                        areaType = areaInfo.AreaType;
                        areaTypeName = areaInfo.TypeName;
                    }
                    // Readers are READER devices whose DeviceGroupId is the door id; they are
                    // gathered for both incoming and outgoing doors.
                    var readerDevices = await _deviceQueries.GetAllAsync(new SybefenDeviceQuery
                    {
                        DeviceGroupId = doorDevice.Id,
                        Family = "READER"
                    });
                    readers.AddRange(readerDevices.Select(e => e.Id));
                }
            }
            // A null ParentId falls back to a fixed id. The count is CountCars for parking areas
            // and CountPersons otherwise, tags always hold the single entry "Integration", and
            // properties are an empty dictionary.
            return new Area(sybefenArea.Id,
                sybefenArea.Name,
                sybefenArea.Description,
                sybefenArea.ParentId ?? "FF00000900000001",
                areaType,
                areaTypeName,
                sybefenArea.MaxNo,
                sybefenArea.IsParking ? sybefenArea.CountCars : sybefenArea.CountPersons,
                readers,
                new List<string> { "Integration" },
                new Dictionary<string, string>()
                );
        }
    }
}
