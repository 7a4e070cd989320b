namespace Ixdalin.Sybefen.Services.Models.Commands
{
    /// <summary>
    /// Defines the possible permissions for ControlCommand.
    /// </summary>
    public enum CommandPermission
    {
        /// <summary>
        /// Represents a ControlCommand that requires None permission.
        /// </summary>
        None = 0,
        /// <summary>
        /// Represents a ControlCommand that requires Door permission.
        /// </summary>
        Door = 1,
        /// <summary>
        /// Represents a ControlCommand that requires Reader permission.
        /// </summary>
        Reader = 2,
        /// <summary>
        /// Represents a ControlCommand that requires Controller permission.
        /// </summary>
        Controller = 3,
        /// <summary>
        /// Represents a ControlCommand that requires System permission.
        /// </summary>
        System = 4,
        /// <summary>
        /// Represents a ControlCommand that requires SpecialDoor permission.
        /// </summary>
        SpecialDoor = 5,
        /// <summary>
        /// Represents a ControlCommand that requires DipDop permission.
        /// </summary>
        DipDop = 6
    }
}
