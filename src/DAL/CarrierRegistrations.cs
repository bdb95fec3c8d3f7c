/*
 * Stores, changes and lists job applications. One private Insert serves both the admin path and
 * the front-end path, and they differ only in the Status and AdminComments they pass.
 * RegistrationParameters builds one set of named parameters for inserts and updates alike; each
 * statement refers to the names it needs. The filtered, paged list is built by
 * DBHelper.ExecutePage, and the per-opening count is delegated to the Carriers DAL.
 */
using System;
using System.Data;
using Microsoft.Data.Sqlite;

namespace LanleRia.DAL
{
    /// <summary>
    /// Data access for the job applications (CarrierRegistrations table).
    /// </summary>
    public class CarrierRegistrations
    {
        /// <summary>
        /// Newest first. RegistrationId breaks ties between equal CreatedDate values so the order
        /// is stable. ExecutePage also appends this after any chosen sort column.
        /// </summary>
        private const string DefaultOrder = "CreatedDate DESC, RegistrationId DESC";

        /// <summary>
        /// The stored fields of an application, as parameters named after their columns, with
        /// Status and AdminComments as given.
        /// </summary>
        private static SqliteParameter[] RegistrationParameters(Entities.CarrierRegistrations objRegistration, string status, string adminComments)
        {
            // @Now is read once when the array is built, so the whole statement uses one
            // timestamp.
            return new[]
            {
                new SqliteParameter("@RegistrationId", objRegistration.RegistrationId),
                new SqliteParameter("@CarrierId", objRegistration.CarrierId),
                new SqliteParameter("@FirstName", objRegistration.FirstName),
                new SqliteParameter("@LastName", objRegistration.LastName),
                new SqliteParameter("@PreferredFirstName", objRegistration.PreferredFirstName),
                new SqliteParameter("@Email", objRegistration.Email),
                new SqliteParameter("@Phone", objRegistration.Phone),
                new SqliteParameter("@ExperienceYears", objRegistration.ExperienceYears),
                new SqliteParameter("@ResumeURL", objRegistration.ResumeURL),
                new SqliteParameter("@linkedURL", objRegistration.linkedURL),
                new SqliteParameter("@WebsiteURL", objRegistration.WebsiteURL),
                new SqliteParameter("@Status", status),
                new SqliteParameter("@AdminComments", adminComments),
                new SqliteParameter("@CreatedBy", objRegistration.CreatedBy),
                new SqliteParameter("@UpdatedBy", objRegistration.UpdatedBy),
                new SqliteParameter("@Now", DateTime.Now),
            };
        }

        private static long Insert(Entities.CarrierRegistrations objRegistration, string status, string adminComments)
        {
            // RETURNING makes the INSERT yield the new row's RegistrationId, and ExecuteScalar
            // takes that first value. CreatedDate is @Now; UpdatedDate and UpdatedBy are not set
            // on insert.
            return Convert.ToInt64(DBHelper.ExecuteScalar(@"INSERT INTO CarrierRegistrations (CarrierId, FirstName, LastName, PreferredFirstName,
                    Email, Phone, ExperienceYears, ResumeURL, linkedURL, WebsiteURL, Status, AdminComments, CreatedDate, CreatedBy)
                VALUES (@CarrierId, @FirstName, @LastName, @PreferredFirstName,
                    @Email, @Phone, @ExperienceYears, @ResumeURL, @linkedURL, @WebsiteURL, @Status, @AdminComments, @Now, @CreatedBy)
                RETURNING RegistrationId", RegistrationParameters(objRegistration, status, adminComments)));
        }

        public long InsertCarrierRegistration(Entities.CarrierRegistrations objRegistration)
        {
            // The admin path stores whatever Status and AdminComments the entity carries, null
            // included.
            return Insert(objRegistration, objRegistration.Status, objRegistration.AdminComments);
        }

        /// <summary>
        /// The front end's application form: an applicant sets neither Status nor AdminComments,
        /// so the application is stored as Pending with no comments.
        /// </summary>
        public long FeInsertCarrierRegistration(Entities.CarrierRegistrations objRegistration)
        {
            return Insert(objRegistration, "Pending", null);
        }

        public long UpdateCarrierRegistration(Entities.CarrierRegistrations objRegistration)
        {
            // Overwrites every editable column, CarrierId included, but leaves CreatedDate and
            // CreatedBy as they were. Returns the rows changed: 0 when RegistrationId does not
            // exist.
            return DBHelper.ExecuteNonQuery(@"UPDATE CarrierRegistrations SET CarrierId = @CarrierId, FirstName = @FirstName,
                LastName = @LastName, PreferredFirstName = @PreferredFirstName, Email = @Email, Phone = @Phone,
                ExperienceYears = @ExperienceYears, ResumeURL = @ResumeURL, linkedURL = @linkedURL, WebsiteURL = @WebsiteURL,
                Status = @Status, AdminComments = @AdminComments, UpdatedDate = @Now, UpdatedBy = @UpdatedBy
                WHERE RegistrationId = @RegistrationId",
                RegistrationParameters(objRegistration, objRegistration.Status, objRegistration.AdminComments));
        }

        /// <summary>
        /// Returns 0 when there was no such application.
        /// </summary>
        public long DeleteCarrierRegistration(long RegistrationId)
        {
            return DBHelper.ExecuteNonQuery("DELETE FROM CarrierRegistrations WHERE RegistrationId = @RegistrationId",
                new SqliteParameter("@RegistrationId", RegistrationId));
        }

        public long UpdateStatus(long RegistrationId, string Status)
        {
            // Changes only Status and UpdatedDate; UpdatedBy keeps its earlier value.
            return DBHelper.ExecuteNonQuery("UPDATE CarrierRegistrations SET Status = @Status, UpdatedDate = @Now WHERE RegistrationId = @RegistrationId",
                new SqliteParameter("@RegistrationId", RegistrationId),
                new SqliteParameter("@Status", Status),
                new SqliteParameter("@Now", DateTime.Now));
        }

        public DataTable GetCarrierRegistrationById(long RegistrationId, ref int status)
        {
            return DBHelper.ExecuteDataTable(ref status, "SELECT * FROM CarrierRegistrations WHERE RegistrationId = @RegistrationId",
                new SqliteParameter("@RegistrationId", RegistrationId));
        }

        public int GetCarrierRegistrationCountByCarrierId(long carrierId, ref int status)
        {
            // Returns 0 both when the opening has no applications and when the query fails; status
            // tells the two apart.
            return new Carriers().GetCarrierRegistrationsCount(carrierId, ref status);
        }

        /// <summary>
        /// Page PageNo (0 is the first) of the applications for the job opening (CarrierId 0: for
        /// every one) whose FirstName, LastName, PreferredFirstName, Email, Phone or JobTitle
        /// contains Search, sorted by Sort; Total is the number that match.
        /// </summary>
        public DataTable GetCarrierRegistrationsListByVariable(long CarrierId, string Search, string Sort, int PageNo, int Items, ref int Total)
        {
            // CarrierId 0 and an empty Search each disable their filter, and a null Search is
            // treated as empty. The search is a substring match, and % or _ inside Search act as
            // LIKE wildcards. The LEFT JOIN keeps applications whose opening is gone; their
            // JobTitle is NULL and can't match. For example, Sort "Email desc" orders by Email
            // DESC and then DefaultOrder, while an unknown column falls back to DefaultOrder.
            return DBHelper.ExecutePage(@"SELECT r.*, c.JobTitle FROM CarrierRegistrations r LEFT JOIN Carriers c ON c.CarrierId = r.CarrierId
                WHERE (@CarrierId = 0 OR r.CarrierId = @CarrierId)
                    AND (@Search = '' OR r.FirstName LIKE '%' || @Search || '%' OR r.LastName LIKE '%' || @Search || '%'
                        OR r.PreferredFirstName LIKE '%' || @Search || '%' OR r.Email LIKE '%' || @Search || '%'
                        OR r.Phone LIKE '%' || @Search || '%' OR c.JobTitle LIKE '%' || @Search || '%')",
                Sort, DefaultOrder, PageNo, Items, ref Total,
                new SqliteParameter("@CarrierId", CarrierId),
                new SqliteParameter("@Search", Search ?? ""));
        }

        public DataTable GetCarrierRegistrationsList(ref int status)
        {
            // Returns every application, unpaged, in the same order the paged list uses by
            // default.
            return DBHelper.ExecuteDataTable(ref status, "SELECT * FROM CarrierRegistrations ORDER BY " + DefaultOrder);
        }
    }
}
