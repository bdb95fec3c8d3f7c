/*
 * Covers the job-application business class: admin and public inserts, edits, deletes, status
 * changes, reads by id, counts per opening and the filtered, paged list. Application builds a full
 * record for a given opening and derives the email from the first name. Read fetches one record
 * back by RegistrationId. Job creates a real opening through BLL.Carriers so the paged list can
 * show its JobTitle. The expected tuples rely on the first inserted id being 1.
 */
using System;
using System.Linq;
using LanleRia.DAL;
using Xunit;

namespace LanleRia.Tests
{
    public class CarrierRegistrationsTests : DatabaseTest
    {
        private readonly BLL.CarrierRegistrations _registrations = new BLL.CarrierRegistrations();

        /// <summary>
        /// Status defaults to Approved so that the public-insert test can show it being replaced
        /// with Pending.
        /// </summary>
        private static Entities.CarrierRegistrations Application(long carrierId, string firstName = "Asha", string status = "Approved") => new Entities.CarrierRegistrations
        {
            CarrierId = carrierId, FirstName = firstName, LastName = "Rao", Email = firstName.ToLowerInvariant() + "@example.com", Phone = "555-0101",
            ExperienceYears = 4, ResumeURL = "cv.pdf", linkedURL = "in/asha", Status = status, AdminComments = "strong", CreatedBy = "hr",
        };

        private Entities.CarrierRegistrations Read(long registrationId)
        {
            int status = 0;
            return _registrations.GetCarrierRegistrationById(registrationId, ref status);
        }

        /// <summary>
        /// InsertCarriers returns the new CarrierId. For a new opening, image receives an empty
        /// string.
        /// </summary>
        private long Job(string title)
        {
            string image = "";
            return new BLL.Carriers().InsertCarriers(new Entities.Carriers { JobTitle = title }, ref image);
        }

        [Fact]
        public void InsertCarrierRegistration_StoresTheAdminsRecord()
        {
            // The admin insert keeps Status, AdminComments and CreatedBy as given and stamps
            // CreatedDate, so CreatedDate is not DateTime.MinValue.
            long id = _registrations.InsertCarrierRegistration(Application(3));
            Entities.CarrierRegistrations stored = Read(id);
            Assert.Equal((1L, 3L, "Asha", "Approved", "strong", "hr", 4), (id, stored.CarrierId, stored.FirstName, stored.Status, stored.AdminComments, stored.CreatedBy, stored.ExperienceYears));
            Assert.NotEqual(DateTime.MinValue, stored.CreatedDate);
        }

        [Fact]
        public void FECarrierRegistrationInsert_StoresPendingWhateverTheRecordSays()
        {
            // The public insert stores Pending in place of Approved and drops AdminComments, which
            // reads back null.
            long id = _registrations.FECarrierRegistrationInsert(Application(3, status: "Approved"));
            Entities.CarrierRegistrations stored = Read(id);
            Assert.Equal(("Asha", "in/asha", "Pending", null), (stored.FirstName, stored.linkedURL, stored.Status, stored.AdminComments));
        }

        [Fact]
        public void NullRecord_ReturnsZeroAndWritesNothing()
        {
            // Each writer returns 0 for a null record. The empty list afterwards shows that no row
            // was written.
            Assert.Equal(0, _registrations.InsertCarrierRegistration(null));
            Assert.Equal(0, _registrations.FECarrierRegistrationInsert(null));
            Assert.Equal(0, _registrations.UpdateCarrierRegistration(null));
            int status = 0;
            Assert.Empty(_registrations.GetCarrierRegistrationsList(ref status));
        }

        [Fact]
        public void UpdateCarrierRegistration_EditsTheApplication()
        {
            Entities.CarrierRegistrations application = Application(3);
            // The returned id becomes the key that UpdateCarrierRegistration matches on.
            application.RegistrationId = _registrations.InsertCarrierRegistration(application);
            application.Phone = "555-0202";
            application.UpdatedBy = "boss";
            Assert.Equal(1, _registrations.UpdateCarrierRegistration(application));
            Entities.CarrierRegistrations stored = Read(application.RegistrationId);
            // CreatedBy is still hr after the update, so the edit leaves the creation stamp alone.
            Assert.Equal(("555-0202", "boss", "hr"), (stored.Phone, stored.UpdatedBy, stored.CreatedBy));
        }

        [Fact]
        public void DeleteCarrierRegistration_RemovesTheApplication()
        {
            long id = _registrations.InsertCarrierRegistration(Application(3));
            Assert.Equal(1, _registrations.DeleteCarrierRegistration(id));
            // A deleted application reads back as an empty entity with RegistrationId 0, not as
            // null.
            Assert.Equal(0, Read(id).RegistrationId);
        }

        [Fact]
        public void UpdateStatus_StoresTheApprovalStatus()
        {
            long id = _registrations.FECarrierRegistrationInsert(Application(3));
            // UpdateStatus returns 1, stores the new status and stamps UpdatedDate.
            Assert.Equal(1, _registrations.UpdateStatus(id, "Rejected"));
            Assert.Equal("Rejected", Read(id).Status);
            Assert.NotEqual(DateTime.MinValue, Read(id).UpdatedDate);
        }

        [Fact]
        public void GetCarrierRegistrationById_ReadsOneApplication()
        {
            long id = _registrations.InsertCarrierRegistration(Application(3, "Ravi"));
            int status = 0;
            Entities.CarrierRegistrations stored = _registrations.GetCarrierRegistrationById(id, ref status);
            Assert.Equal((int)SPLogStatus.SP_Success, status);
            Assert.Equal((id, "ravi@example.com", "cv.pdf"), (stored.RegistrationId, stored.Email, stored.ResumeURL));
        }

        [Fact]
        public void GetCarrierRegistrationCountByCarrierId_CountsThatJobsApplications()
        {
            _registrations.InsertCarrierRegistration(Application(3));
            _registrations.InsertCarrierRegistration(Application(3));
            _registrations.InsertCarrierRegistration(Application(4));
            int status = 0;
            // Only the two applications for opening 3 are counted. The one for opening 4 is
            // ignored.
            Assert.Equal(2, _registrations.GetCarrierRegistrationCountByCarrierId(3, ref status));
        }

        [Fact]
        public void GetCarrierRegistrationsListByVariable_ReturnsOnePageNewestFirst()
        {
            long job = Job("Tester");
            foreach (string name in new[] { "Asha", "Ravi", "Meera" })
            {
                _registrations.InsertCarrierRegistration(Application(job, name));
            }
            int total = 0;
            // Arguments: opening id 0 for all openings, search text, sort text, page index 0 and
            // page size 2. total receives 3, the count before paging. The page holds the two
            // newest applications, numbered 1 and 2, each with its opening's JobTitle.
            var page = _registrations.GetCarrierRegistrationsListByVariable(0, "", "", 0, 2, ref total);
            Assert.Equal(3, total);
            Assert.Equal(new[] { (1L, "Meera", "Tester"), (2L, "Ravi", "Tester") }, page.Select(r => (r.RId, r.FirstName, r.JobTitle)));
        }

        [Fact]
        public void GetCarrierRegistrationsListByVariable_FiltersByJobAndSearchesTheJobTitle()
        {
            long tester = Job("Tester"), cook = Job("Cook");
            _registrations.InsertCarrierRegistration(Application(tester, "Asha"));
            _registrations.InsertCarrierRegistration(Application(cook, "Ravi"));
            _registrations.InsertCarrierRegistration(Application(cook, "Meera"));
            int total = 0;
            // With the Cook filter and a FirstName sort, Meera comes before Ravi. A null search
            // behaves like an empty one.
            Assert.Equal(new[] { "Meera", "Ravi" }, _registrations.GetCarrierRegistrationsListByVariable(cook, null, "FirstName", 0, 10, ref total).Select(r => r.FirstName));
            // The search matches the job title regardless of case, so test finds only the Tester
            // application.
            Assert.Equal("Asha", _registrations.GetCarrierRegistrationsListByVariable(0, "test", "", 0, 10, ref total).Single().FirstName);
            // The search also matches the first name and combines with the opening filter. total
            // then counts just that one match.
            Assert.Equal("Ravi", _registrations.GetCarrierRegistrationsListByVariable(cook, "rav", "", 0, 10, ref total).Single().FirstName);
            Assert.Equal(1, total);
        }

        [Fact]
        public void GetCarrierRegistrationsList_ListsEveryApplicationNewestFirst()
        {
            _registrations.InsertCarrierRegistration(Application(3, "Asha"));
            _registrations.FECarrierRegistrationInsert(Application(4, "Ravi"));
            int status = 0;
            // Rows from both insert paths appear, newest first.
            Assert.Equal(new[] { "Ravi", "Asha" }, _registrations.GetCarrierRegistrationsList(ref status).Select(r => r.FirstName));
            Assert.Equal((int)SPLogStatus.SP_Success, status);
        }
    }
}
