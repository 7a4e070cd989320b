using Ixdalin.Sybefen.Queries.Models;
using Ixdalin.Sybefen.Services.Models.Events;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;

namespace Ixdalin.Sybefen.Services.Events
{
    /// <summary>
    /// Maps a controller event type to an EventType, assigning categories and tags based on its
    /// event number.
    /// </summary>
    public class EventTypeAdapter : IEventTypeAdapter
    {
        private readonly ILogger<EventTypeAdapter> _logger;

        public EventTypeAdapter(ILogger<EventTypeAdapter> logger)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <inheritdoc/>
        public EventType Transform(SybefenEventType sybefenEventType)
        {
            if (sybefenEventType == null)
            {
                throw new ArgumentNullException(nameof(sybefenEventType));
            }

            var eventCategories = new List<string>();
            var tags = new List<string>();

            // The number must parse as a decimal integer. The hex literals below compare against
            // that parsed value, so "16778506" matches 0x0100050A.
            if (int.TryParse(sybefenEventType.Number, out int eventTypeNumber) == false)
            {
                // The message is the argument name "Number", not a description of the error.
                throw new ArgumentException(nameof(sybefenEventType.Number));
            }

            // Any number without a case gets no categories. Such an event type then also gets no
            // tags, yet it is still returned.
            switch (eventTypeNumber)
            {
                // access granted card access request
                case 0x0100050A:
                    // Card access requests get only the access request category, with no granted
                    // or denied marker.
                    eventCategories.Add("EventCategories.AccessRequest");
                    break;

                // access denied access request denied; combination card/PIN access request denied
                // -or- cardholder not present at entry when entry-exit check required
                // -or- entry check (IN event when a second IN event is recorded in the same area)
                case 0x01000412:
                    // The general AccessDenied category always comes before its more specific
                    // subcategory, so consumers see both.
                    eventCategories.Add("EventCategories.AccessDenied");
                    eventCategories.Add("EventCategories.AccessDenied.AccessRequestDenied");
                    eventCategories.Add("EventCategories.Warning");
                    break;

                // access request timeout
                case 0x01000413:
                    eventCategories.Add("EventCategories.AccessDenied");
                    eventCategories.Add("EventCategories.AccessDenied.AccessRequestTimeout");
                    break;

                // access granted by card; access granted by PIN
                // access granted by card and PIN
                // access granted by card only
                // access granted by PIN only
                // access granted without card
                // access granted
                // access granted by card and PIN by a security officer
                // host app. granted entry access request
                case 0x01000301:
                case 0x01000302:
                case 0x01000303:
                case 0x01000306:
                case 0x01000308:
                case 0x0100030D:
                case 0x0100041B:
                case 0x01000910:
                    // Every one of these codes is treated as an entry. The exit and did-not-enter
                    // codes are handled in the next case.
                    eventCategories.Add("EventCategories.AccessGranted");
                    break;

                // access granted by card; exit recorded
                // -or- access granted by PIN; exit recorded
                // host app. granted exit access request
                case 0x01000307:
                case 0x01000911:
                    eventCategories.Add("EventCategories.AccessGranted");
                    // DidNotEnter is added for exit grants and host-approved exits, so they are
                    // not counted as entries.
                    eventCategories.Add("EventCategories.AccessGranted.DidNotEnter");
                    break;

                // access granted card and PIN by a security officer; access granted by security officer
                // access granted by security officer
                case 0x01000304:
                case 0x0100066B:
                    eventCategories.Add("EventCategories.AccessGranted");
                    // Officer grants are also flagged as Threat, which sets them apart from
                    // ordinary grants.
                    eventCategories.Add("EventCategories.Threat");
                    break;

                // access denied card with escort identification is not local; access denied antipassback violation
                // access denied guard tour in wrong order
                // access denied second card required
                // access denied 1st card required
                // access denied card/PIN or card or PIN expired
                // access denied key pad entry request denied
                // -or- access denied card/PIN entry request; denied card/PIN entry request
                // -or- access denied card/PIN entry request; denied PIN
                // access denied card/PIN or card or PIN not yet valid
                // access denied-client app. not ready
                // access denied entered PIN duress PIN
                // temporary AuT disabled (threat level)
                // access denied entered PIN disables card
                // access denied entered PIN calls security
                // access denied, hostapp reported invalid
                // trouble recovery entry (TRE)
                case 0x01000309:
                case 0x01000402:
                case 0x01000410:
                case 0x01000411:
                case 0x01000414:
                case 0x01000415:
                case 0x01000418:
                case 0x01000419:
                case 0x0100041A:
                case 0x0100041C:
                case 0x01000424:
                case 0x01000427:
                case 0x01000428:
                case 0x01000429:
                case 0x0100060D:
                case 0x01000654:
                case 0x01000658:
                case 0x0100065B:
                case 0x0100065D:
                case 0x01000691:
                    // This group is plain denials with no Warning or Alarm level. Moving a code
                    // into another group changes its severity.
                    eventCategories.Add("EventCategories.AccessDenied");
                    break;

                // access denied unknown card; access denied blocklisted card
                // access denied unknown card
                // access denied unknown card with escort
                // access denied by security officer
                // access denied PIN (authentication failed)
                // access denied PIN less access not permitted
                // access denied by expired re-entry count
                // access denied unknown credential
                // access denied unknown human face
                // tailgating detect.
                // access denied: target ID invalid
                // Comm-door Override
                case 0x0100030A:
                case 0x01000401:
                case 0x01000403:
                case 0x01000406:
                case 0x01000407:
                case 0x01000409:
                case 0x0100040A:
                case 0x0100040B:
                case 0x0100040E:
                case 0x01000659:
                case 0x01000912:
                    // Unknown-credential and similar denials are raised to Warning, but not to
                    // Alarm.
                    eventCategories.Add("EventCategories.AccessDenied");
                    eventCategories.Add("EventCategories.Warning");
                    break;

                // These two codes are denied and also raised to Alarm.
                case 0x0100040F:
                case 0x0100041E:
                    eventCategories.Add("EventCategories.AccessDenied");
                    eventCategories.Add("EventCategories.Alarm");
                    break;

                // access denied card blocklisted
                case 0x01000404:
                    eventCategories.Add("EventCategories.AccessDenied");
                    // A blocklisted card is the only denial that carries both a specific
                    // subcategory and Alarm.
                    eventCategories.Add("EventCategories.AccessDenied.Blacklisted");
                    eventCategories.Add("EventCategories.Alarm");
                    break;

                // access denied card not on list
                case 0x01000405:
                    eventCategories.Add("EventCategories.AccessDenied");
                    eventCategories.Add("EventCategories.AccessDenied.UnknownCard");
                    eventCategories.Add("EventCategories.Warning");
                    break;

                // access denied card not authorized
                case 0x01000408:
                    eventCategories.Add("EventCategories.AccessDenied");
                    eventCategories.Add("EventCategories.AccessDenied.NotAuthorized");
                    eventCategories.Add("EventCategories.Warning");
                    break;

                // obsoleted (TM bad)
                case 0x0100040C:
                    // This code shares the time-model subcategory with the next case, but it lacks
                    // Warning.
                    eventCategories.Add("EventCategories.AccessDenied");
                    eventCategories.Add("EventCategories.AccessDenied.InvalidTimeModel");
                    break;

                // access denied; time model failed
                case 0x0100040D:
                    eventCategories.Add("EventCategories.AccessDenied");
                    eventCategories.Add("EventCategories.AccessDenied.InvalidTimeModel");
                    eventCategories.Add("EventCategories.Warning");
                    break;

                // ID check by security: 1st deny; ID check by security officer: 2nd deny
                // access denied (screening required)
                case 0x0100030B:
                case 0x0100065C:
                    eventCategories.Add("EventCategories.AccessDenied");
                    eventCategories.Add("EventCategories.AccessDenied.ScreeningRequired");
                    eventCategories.Add("EventCategories.Warning");
                    break;

                // controller offline major to online
                // controller offline - cause 1-4
                // controller background device init done with cause xxx
                // controller back on-line cause 1-4: power fail bat < 55%,  power fail bat > 55 - 92%,  power fail bat > 92%,  reset by APC (2 = lock resync)
                // host app. changed holiday calendar
                // host app. changed access areas
                // controller powerup test completed
                case 0x0100020C:
                case 0x01000218:
                case 0x0100021A:
                case 0x0100021C:
                case 0x01000613:
                case 0x7F000044:
                    // Controller lifecycle, power and host configuration changes count as
                    // Maintenance only. 0x7F000044 belongs to a different number range from the
                    // 0x0100xxxx codes.
                    eventCategories.Add("EventCategories.Maintenance");
                    break;

                // controller maj. power failure cause 1, 2 and 3: power fail batt. <55%, power fail batt. >55%-092%, power fail batt.>92%
                case 0x7F000066:
                    // Major power failure is Maintenance raised to Warning. A discharged battery,
                    // in the next case, is raised to Alarm instead.
                    eventCategories.Add("EventCategories.Maintenance");
                    eventCategories.Add("EventCategories.Warning");
                    break;

                // controller battery discharged
                case 0x7F000067:
                    eventCategories.Add("EventCategories.Maintenance");
                    eventCategories.Add("EventCategories.Alarm");
                    break;

                // AuT auto disabled (threat level)
                // AuT auto deactivated
                // unoccupied area search started
                case 0x01000511:
                case 0x0100060B:
                case 0x0100060C:
                case 0x0100060F:
                    eventCategories.Add("EventCategories.Warning");
                    break;

                // cntrlr thrtng destruction of controller/ power fail s/w update cntrlr failed / operation mode chgd tro cntrlr AWT Cntrlr easy route funct. occurance
                // controller texting destruction detected
                // PIN blocked (too many failures)
                // PIN blocked (too many wrong PINs)
                // host app. disables card
                // host app. enables card again
                // host app. disables card for time
                // host app. changed limits
                case 0x0100020A:
                case 0x01000504:
                case 0x01000623:
                case 0x01000624:
                case 0x0100062D:
                case 0x0100062E:
                case 0x01000633:
                case 0x01000634:
                    // This group includes host enable and disable actions as well as blocked PINs,
                    // so all of them raise Alarm.
                    eventCategories.Add("EventCategories.Alarm");
                    break;

                // Intrusion: door open too long
                case 0x01000202:
                    // Here the specific alarm is added before the general Alarm, the reverse of
                    // the order used for access denials.
                    eventCategories.Add("EventCategories.Alarm.OpenTooLong");
                    eventCategories.Add("EventCategories.Alarm");
                    break;

                // Intrusion: door opened unauthorized
                case 0x01000203:
                    eventCategories.Add("EventCategories.Alarm.DoorOpenUnauthorized");
                    eventCategories.Add("EventCategories.Alarm");
                    break;

                #region Device state changed

                // input - no supervision
                // input in good state end
                // input in short-circuit state
                // input in breakwire state
                // maskable input in good state
                // b-wire detector in good state end
                // maskable input in good state end
                // maskable input - in masked state end
                // antimasking input in btw. noise & interf.
                // input - no supervision
                // input in good state
                // input in short-circuit state
                // input in breakwire state
                // maskable input in good state
                // maskable input in good state end
                // b-wire detector in good state
                // b-wire detector in good state end
                // maskable input - in masked state
                // antimasking input in btw. noise & interf.
                // access granted on input
                // access denied because door held open
                // access denied on input
                // on input undefined input state end
                // input state short-circuit with group on
                // input state breakwire with group on
                // input state short-circuit with group off
                // on input undefined input state
                // group of inputs is off
                // host app. changed state of door access ctrl
                // host app. changed state of relay
                // host app. changed group included state
                // host app. changed group state
                // host app. disabled input
                // host app. enabled input again again
                // door is opened for entry
                // door is opened for exit
                // door lock shut (straight door)
                // door lock bolted; door lock open
                // premature door opening
                // prem. door open no input state change
                // after exit door closes again
                // after entry door closes again
                case 0x01000003:
                case 0x01000004:
                case 0x01000005:
                case 0x01000010:
                case 0x01000011:
                case 0x01000101:
                case 0x01000102:
                case 0x01000104:
                case 0x01000105:
                case 0x01000106:
                case 0x01000107:
                case 0x01000108:
                case 0x01000201:
                case 0x01000204:
                case 0x01000205:
                case 0x0100020B:
                case 0x0100020D:
                case 0x0100020E:
                case 0x01000219:
                case 0x0100021B:
                case 0x0100021D:
                case 0x0100030C:
                case 0x01000608:
                case 0x01000609:
                case 0x0100060A:
                case 0x01000622:
                case 0x01000625:
                case 0x01000626:
                case 0x01000627:
                case 0x01000628:
                case 0x01000629:
                case 0x0100062A:
                case 0x0100062B:
                case 0x0100062C:
                case 0x0100062F:
                case 0x01000630:
                case 0x01000631:
                case 0x01000632:
                case 0x01000692:
                case 0x01000705:
                case 0x01000720:
                case 0x01000721:
                    // Input, door and relay state codes count as state changes only, with no
                    // severity.
                    eventCategories.Add("EventCategories.DeviceStateChanged");
                    break;

                // cntrlr thrtng destruction of controller/ power fail s/w update cntrlr failed / operation mode chgd tro cntrlr AWT Cntrlr easy route funct. occurance
                // controller software update controller failed
                // host app. changed operation mode of controller
                case 0x01000006:
                case 0x01000103:
                    eventCategories.Add("EventCategories.DeviceStateChanged");
                    // A failed controller software update and a mode change are state changes that
                    // also raise Warning.
                    eventCategories.Add("EventCategories.Warning");
                    break;

                #endregion Device state changed

                // cardholder created
                // cardholder changed
                // cardholder deleted
                case 0x0C000002:
                case 0x0C000004:
                case 0x0C000009:
                    // Codes in the 0x0C range cover cardholder and company records, not controller
                    // hardware events.
                    eventCategories.Add("EventCategories.CredentialHolderChanged");
                    break;

                // company changed
                case 0x0C00011D:
                    eventCategories.Add("EventCategories.CompanyChanged");
                    break;
            }

            // Every categorized event type is tagged as "Integration".
            if (eventCategories.Count > 0)
            {
                // The integration tag is added only when at least one category matched.
                tags.Add("Integration");
            }

            var properties = sybefenEventType.GetProperties();

            // Name is passed in for both the name and the description.
            return new EventType(sybefenEventType.Number, sybefenEventType.Name, sybefenEventType.Name, tags, properties, eventCategories);
        }
    }
}
