namespace Ixdalin.Sybefen.Services.Models.Credentials
{
    /// <summary>
    /// Photo record. No argument is validated, and Image stores the array reference passed in.
    /// </summary>
    public class CredentialHolderPhoto
    {
        public CredentialHolderPhoto()
        {
        }

        /// <summary>
        /// Any argument, including image, may be null.
        /// </summary>
        public CredentialHolderPhoto(string id, string credentialHolderId, string imageType, byte[] image)
        {
            Id = id;
            CredentialHolderId = credentialHolderId;
            ImageType = imageType;
            Image = image;
        }

        /// <summary>
        /// Credential Id to which the photo belongs to
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Holder Id to which the photo belongs to
        /// </summary>
        public string CredentialHolderId { get; set; }

        /// <summary>
        /// Type of the Image
        /// </summary>
        public string ImageType { get; set; }

        /// <summary>
        /// The Image
        /// </summary>
        public byte[] Image { get; set; }
    }
}
