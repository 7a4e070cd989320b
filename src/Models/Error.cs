using System.ComponentModel.DataAnnotations;

namespace Ixdalin.Sybefen.Services.Models
{
    /// <summary>
    /// Error payload. Code is required, while Message may be null, as the optional constructor
    /// argument allows.
    /// </summary>
    public class Error
    {
        public Error(){}

        /// <summary>
        /// Message defaults to null, so new Error(404) carries only the code.
        /// </summary>
        public Error(int code, string message = null)
        {
            Code = code;
            Message = message;
        }

        /// <summary>
        /// Message with more details of the error
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Error codes returned by the API.
        /// </summary>
        [Required]
        public int Code { get; set; }
    }
}
