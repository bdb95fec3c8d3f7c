/*
 * Stores and lists job openings. InsertCarriers handles both adding and editing: a zero CarrierId
 * inserts a new row, and any other value updates the existing one. Insert and update share one
 * parameter set from CarrierParameters. Filtered listing goes through DBHelper.ExecutePage, and
 * the application count here is also what the CarrierRegistrations DAL calls.
 */
using System;
using System.Data;
using Microsoft.Data.Sqlite;

namespace LanleRia.DAL
{
    /// <summary>
    /// Data access for the job openings (Carriers table).
    /// </summary>
    public class Carriers
    {
        /// <summary>
        /// OrderNo sets the display order, and CarrierId breaks ties. ExecutePage also appends this
        /// after any chosen sort column.
        /// </summary>
        private const string DefaultOrder = "OrderNo, CarrierId";

        /// <summary>
        /// The stored fields of a job opening, as parameters named after their columns.
        /// </summary>
        private static SqliteParameter[] CarrierParameters(Entities.Carriers objCarriers)
        {
            // @Now is taken once, so every timestamp in a statement matches.
            return new[]
            {
                new SqliteParameter("@CarrierId", objCarriers.CarrierId),
                new SqliteParameter("@JobTitle", objCarriers.JobTitle),
                new SqliteParameter("@ShortDescription", objCarriers.ShortDescription),
                new SqliteParameter("@JobDescription", objCarriers.JobDescription),
                new SqliteParameter("@EmploymentType", objCarriers.EmploymentType),
                new SqliteParameter("@ExperienceLevel", objCarriers.ExperienceLevel),
                new SqliteParameter("@NoOfPositions", objCarriers.NoOfPositions),
                new SqliteParameter("@NoOfPeopleToHire", objCarriers.NoOfPeopleToHire),
                new SqliteParameter("@HiringTimeline", objCarriers.HiringTimeline),
                new SqliteParameter("@SkillId", objCarriers.SkillId),
                new SqliteParameter("@Skills", objCarriers.Skills),
                new SqliteParameter("@CompanyName", objCarriers.CompanyName),
                new SqliteParameter("@ImageURL", objCarriers.ImageURL),
                new SqliteParameter("@Address", objCarriers.Address),
                new SqliteParameter("@AreaName", objCarriers.AreaName),
                new SqliteParameter("@City", objCarriers.City),
                new SqliteParameter("@State", objCarriers.State),
                new SqliteParameter("@Country", objCarriers.Country),
                new SqliteParameter("@PostalCode", objCarriers.PostalCode),
                new SqliteParameter("@SalaryMin", objCarriers.SalaryMin),
                new SqliteParameter("@SalaryMax", objCarriers.SalaryMax),
                new SqliteParameter("@PayDisplayType", objCarriers.PayDisplayType),
                new SqliteParameter("@PayFrequency", objCarriers.PayFrequency),
                new SqliteParameter("@Benefits", objCarriers.Benefits),
                new SqliteParameter("@Languages", objCarriers.Languages),
                new SqliteParameter("@ApplyURL", objCarriers.ApplyURL),
                new SqliteParameter("@IsActive", objCarriers.IsActive),
                new SqliteParameter("@OrderNo", objCarriers.OrderNo),
                new SqliteParameter("@CreatedBy", objCarriers.CreatedBy),
                new SqliteParameter("@UpdatedBy", objCarriers.UpdatedBy),
                new SqliteParameter("@Now", DateTime.Now),
            };
        }

        /// <summary>
        /// A CarrierId of 0 inserts a new job opening and returns its CarrierId. Any other
        /// CarrierId updates that job opening, keeping the stored image when ImageURL is empty,
        /// and returns the CarrierId, or 0 when none has it. On return ImageUrl holds the image
        /// URL stored before the call.
        /// </summary>
        public long InsertCarriers(Entities.Carriers objCarriers, ref string ImageUrl)
        {
            // Built once and used by whichever branch runs.
            SqliteParameter[] parameters = CarrierParameters(objCarriers);
            if (objCarriers.CarrierId == 0)
            {
                // A new opening has no earlier image to report.
                ImageUrl = "";
                // RETURNING gives the new CarrierId through ExecuteScalar. An empty ImageURL is
                // stored as given, since the keep-old rule applies only to updates.
                return Convert.ToInt64(DBHelper.ExecuteScalar(@"INSERT INTO Carriers (JobTitle, ShortDescription, JobDescription, EmploymentType,
                    ExperienceLevel, NoOfPositions, NoOfPeopleToHire, HiringTimeline, SkillId, Skills, CompanyName, ImageURL, Address,
                    AreaName, City, State, Country, PostalCode, SalaryMin, SalaryMax, PayDisplayType, PayFrequency, Benefits, Languages,
                    ApplyURL, IsActive, OrderNo, CreatedDate, CreatedBy)
                VALUES (@JobTitle, @ShortDescription, @JobDescription, @EmploymentType,
                    @ExperienceLevel, @NoOfPositions, @NoOfPeopleToHire, @HiringTimeline, @SkillId, @Skills, @CompanyName, @ImageURL, @Address,
                    @AreaName, @City, @State, @Country, @PostalCode, @SalaryMin, @SalaryMax, @PayDisplayType, @PayFrequency, @Benefits, @Languages,
                    @ApplyURL, @IsActive, @OrderNo, @Now, @CreatedBy)
                RETURNING CarrierId", parameters));
            }

            // Read before the UPDATE so that ImageUrl reports the earlier image. It is null when
            // there is no such row and DBNull when the column is NULL.
            object storedImage = DBHelper.ExecuteScalar("SELECT ImageURL FROM Carriers WHERE CarrierId = @CarrierId",
                new SqliteParameter("@CarrierId", objCarriers.CarrierId));
            // CreatedDate and CreatedBy keep their values. COALESCE(NULLIF(@ImageURL, ''),
            // ImageURL) keeps the stored image when ImageURL is empty or null.
            int updated = DBHelper.ExecuteNonQuery(@"UPDATE Carriers SET JobTitle = @JobTitle, ShortDescription = @ShortDescription,
                JobDescription = @JobDescription, EmploymentType = @EmploymentType, ExperienceLevel = @ExperienceLevel,
                NoOfPositions = @NoOfPositions, NoOfPeopleToHire = @NoOfPeopleToHire, HiringTimeline = @HiringTimeline,
                SkillId = @SkillId, Skills = @Skills, CompanyName = @CompanyName, ImageURL = COALESCE(NULLIF(@ImageURL, ''), ImageURL),
                Address = @Address, AreaName = @AreaName, City = @City, State = @State, Country = @Country, PostalCode = @PostalCode,
                SalaryMin = @SalaryMin, SalaryMax = @SalaryMax, PayDisplayType = @PayDisplayType, PayFrequency = @PayFrequency,
                Benefits = @Benefits, Languages = @Languages, ApplyURL = @ApplyURL, IsActive = @IsActive, OrderNo = @OrderNo,
                UpdatedDate = @Now, UpdatedBy = @UpdatedBy
                WHERE CarrierId = @CarrierId", parameters);
            // Both null and DBNull end up as "".
            ImageUrl = storedImage == null ? "" : storedImage.ToString();
            // For example, CarrierId 7 with no row 7 updates 0 rows and returns 0 rather than 7.
            return updated == 0 ? 0 : objCarriers.CarrierId;
        }

        public long DeleteCarriers(long CarrierId)
        {
            // Returns the number of rows deleted: 1, or 0 when the id is unknown.
            return DBHelper.ExecuteNonQuery("DELETE FROM Carriers WHERE CarrierId = @CarrierId", new SqliteParameter("@CarrierId", CarrierId));
        }

        /// <summary>
        /// Switches IsActive to its opposite.
        /// </summary>
        public long UpdateCarrierStatus(long CarrierId)
        {
            // 1 becomes 0, 0 becomes 1, and NULL becomes 1, since CASE NULL WHEN 1 falls through
            // to ELSE. Returns 0 when the id is unknown.
            return DBHelper.ExecuteNonQuery("UPDATE Carriers SET IsActive = CASE IsActive WHEN 1 THEN 0 ELSE 1 END WHERE CarrierId = @CarrierId",
                new SqliteParameter("@CarrierId", CarrierId));
        }

        public DataTable GetCarriersList(ref int status)
        {
            // Returns only the id and title of every opening, active or not.
            return DBHelper.ExecuteDataTable(ref status, "SELECT CarrierId, JobTitle FROM Carriers ORDER BY " + DefaultOrder);
        }

        public DataTable GetCarriersById(long carrierId, ref int status)
        {
            return DBHelper.ExecuteDataTable(ref status, "SELECT * FROM Carriers WHERE CarrierId = @CarrierId", new SqliteParameter("@CarrierId", carrierId));
        }

        /// <summary>
        /// The number of applications for the job opening; 0 when the query fails.
        /// </summary>
        public int GetCarrierRegistrationsCount(long carrierId, ref int status)
        {
            // COUNT(*) always yields one row, even for an unknown CarrierId. A failed query
            // instead yields an empty table with status SP_Failed.
            DataTable dt = DBHelper.ExecuteDataTable(ref status, "SELECT COUNT(*) FROM CarrierRegistrations WHERE CarrierId = @CarrierId",
                new SqliteParameter("@CarrierId", carrierId));
            // The empty table from a failure has no rows, so it returns 0.
            return dt.Rows.Count == 1 ? Convert.ToInt32(dt.Rows[0][0]) : 0;
        }

        /// <summary>
        /// Page pageNo (0 is the first) of the job openings whose JobTitle, CompanyName, City or
        /// SkillName contains search, sorted by sort; total is the number that match.
        /// </summary>
        public DataTable GetCarriersListByVariable(string search, string sort, int pageNo, int items, ref int total)
        {
            // SkillName comes from the Skills table through SkillId; openings with no matching
            // skill keep a NULL SkillName and are found only through their other columns. Sort may
            // name any column of c.* or SkillName. For example, pageNo 2 with items 10 skips 20
            // rows and returns RId 21 to 30.
            return DBHelper.ExecutePage(@"SELECT c.*, s.SkillName FROM Carriers c LEFT JOIN Skills s ON s.SkillId = c.SkillId
                WHERE @Search = '' OR c.JobTitle LIKE '%' || @Search || '%' OR c.CompanyName LIKE '%' || @Search || '%'
                    OR c.City LIKE '%' || @Search || '%' OR s.SkillName LIKE '%' || @Search || '%'",
                sort, DefaultOrder, pageNo, items, ref total, new SqliteParameter("@Search", search ?? ""));
        }
    }
}
