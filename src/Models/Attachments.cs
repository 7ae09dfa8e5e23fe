/*
 * Entity for a document attached to a project. It is keyed by a database-generated identity and
 * linked to its project by ProjectCode; the posted file itself travels only with the request.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;
namespace LANVIRIA.Models
{
    public class Attachments
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int AttachmentID { get; set; }
        //Attachment Document
        public string AttachmentName { get; set; }
        public string AttachmentPath { get; set; }
        //Documents uploaded for 
        public string ProjectCode { get; set; }
      
        //files uploaded
        public string UploadedBy { get; set; }
        [Column(TypeName = "datetime2")]
        public DateTime UploadedDate { get; set; }
        /// <summary>
        /// Excluded from the table, so the uploaded file is held only for the length of the
        /// request.
        /// </summary>
        [NotMapped]
        public HttpPostedFileBase UploadedPdf { get; set; }
        
    }

}
