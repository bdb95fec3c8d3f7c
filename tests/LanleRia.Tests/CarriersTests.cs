/*
 * Covers the job-opening business class: save as insert or edit, delete, the active toggle, reads
 * by id, application counts and the searched, sorted, paged list. Save presets the image argument
 * to a marker so a test can see what InsertCarriers writes back. Add makes a minimal active
 * opening with the fields the list tests search and sort on. Read fetches one opening by
 * CarrierId.
 */
using System.Linq;
using LanleRia.DAL;
using Xunit;

namespace LanleRia.Tests
{
    public class CarriersTests : DatabaseTest
    {
        private readonly BLL.Carriers _carriers = new BLL.Carriers();

        private long Save(Entities.Carriers job, out string storedImage)
        {
            // After an insert the argument no longer holds the marker but an empty string, which
            // shows InsertCarriers wrote to it.
            storedImage = "unchanged";
            return _carriers.InsertCarriers(job, ref storedImage);
        }

        private long Add(string title, long orderNo = 0, string city = null, long skillId = 0) =>
            Save(new Entities.Carriers { JobTitle = title, OrderNo = orderNo, City = city, SkillId = skillId, IsActive = true }, out _);

        private Entities.Carriers Read(long carrierId)
        {
            int status = 0;
            return _carriers.GetCarriersById(carrierId, ref status);
        }

        [Fact]
        public void InsertCarriers_SavesANewJobOpeningThenEditsIt()
        {
            long id = Save(new Entities.Carriers { JobTitle = "Tester", NoOfPositions = 3, SalaryMin = 1000.5m, ImageURL = "a.png", IsActive = true, CreatedBy = "hr" }, out string before);
            // A new opening gets id 1 and had no previous image.
            Assert.Equal(("", 1L), (before, id));
            Entities.Carriers saved = Read(id);
            Assert.Equal(("Tester", 3, 1000.5m, "a.png", true, "hr"), (saved.JobTitle, saved.NoOfPositions, saved.SalaryMin, saved.ImageURL, saved.IsActive, saved.CreatedBy));

            // A set CarrierId makes this an edit. The same id comes back, and before holds a.png,
            // the image being replaced.
            Assert.Equal(id, Save(new Entities.Carriers { CarrierId = id, JobTitle = "Lead tester", ImageURL = "b.png", UpdatedBy = "boss" }, out before));
            Entities.Carriers edited = Read(id);
            // CreatedBy is still hr, while UpdatedBy and UpdatedDate are set by the edit.
            Assert.Equal(("a.png", "Lead tester", "b.png", "boss", "hr"), (before, edited.JobTitle, edited.ImageURL, edited.UpdatedBy, edited.CreatedBy));
            Assert.NotEqual(System.DateTime.MinValue, edited.UpdatedDate);
            // An edit for a CarrierId with no row returns 0.
            Assert.Equal(0, Save(new Entities.Carriers { CarrierId = 42, JobTitle = "Nobody" }, out _));
        }

        [Fact]
        public void InsertCarriers_EditWithEmptyImageKeepsTheStoredImageAndHandsItBack()
        {
            long id = Save(new Entities.Carriers { JobTitle = "Tester", ImageURL = "a.png" }, out _);
            // The empty ImageURL keeps a.png in the row, and a.png is also handed back as the
            // previous image.
            Save(new Entities.Carriers { CarrierId = id, JobTitle = "Tester", ImageURL = "" }, out string before);
            Assert.Equal(("a.png", "a.png"), (before, Read(id).ImageURL));
        }

        [Fact]
        public void DeleteCarriers_RemovesTheJobOpening()
        {
            long id = Add("Tester");
            Assert.Equal(1, _carriers.DeleteCarriers(id));
            Assert.Equal(0, Read(id).CarrierId);
        }

        [Fact]
        public void UpdateCarrierstatus_SwitchesIsActive()
        {
            long id = Add("Tester");
            // Each call flips IsActive and returns 1, so a second call restores true.
            Assert.Equal(1, _carriers.UpdateCarrierstatus(id));
            Assert.False(Read(id).IsActive);
            _carriers.UpdateCarrierstatus(id);
            Assert.True(Read(id).IsActive);
        }

        [Fact]
        public void GetCarriersList_ListsEveryJobOpeningByOrderNo()
        {
            Add("Second", orderNo: 2);
            Add("First", orderNo: 1);
            int status = 0;
            // Openings come back ordered by OrderNo, not by insertion order.
            Assert.Equal(new[] { "First", "Second" }, _carriers.GetCarriersList(ref status).Select(c => c.JobTitle));
            Assert.Equal((int)SPLogStatus.SP_Success, status);
        }

        [Fact]
        public void GetCarriersById_ReadsOneJobOpening()
        {
            long id = Save(new Entities.Carriers { JobTitle = "Tester", City = "Pune", SkillId = 5, Skills = "C#", OrderNo = 7, SalaryMax = 2000 }, out _);
            int status = 0;
            Entities.Carriers job = _carriers.GetCarriersById(id, ref status);
            Assert.Equal((int)SPLogStatus.SP_Success, status);
            Assert.Equal((id, "Pune", 5L, "C#", 7L, 2000m), (job.CarrierId, job.City, job.SkillId, job.Skills, job.OrderNo, job.SalaryMax));

            // A row inserted directly with no NoOfPositions gets the next id and reads back with
            // 0, so a missing value maps to the default.
            Row("Carriers", new { JobTitle = "No positions stored" });
            Entities.Carriers unfilled = Read(id + 1);
            Assert.Equal((id + 1, 0), (unfilled.CarrierId, unfilled.NoOfPositions));
        }

        [Fact]
        public void GetCarrierRegistrationsCount_CountsTheApplications()
        {
            long id = Add("Tester");
            Row("CarrierRegistrations", new { CarrierId = id });
            Row("CarrierRegistrations", new { CarrierId = id });
            Row("CarrierRegistrations", new { CarrierId = id + 1 });
            int status = 0;
            Assert.Equal(2, _carriers.GetCarrierRegistrationsCount(id, ref status));
        }

        [Fact]
        public void IdZero_GivesACountOfZeroAndAnEmptyEntityWithoutAQuery()
        {
            // With both tables dropped, id 0 still gives a count of 0 and an empty entity, and
            // status stays 0. So neither call queries the database.
            DBHelper.ExecuteNonQuery("DROP TABLE CarrierRegistrations; DROP TABLE Carriers");
            int status = 0;
            Assert.Equal(0, _carriers.GetCarrierRegistrationsCount(0, ref status));
            Assert.Equal(0, _carriers.GetCarriersById(0, ref status).CarrierId);
            Assert.Equal(0, status);
        }

        [Fact]
        public void GetCarriersListByVariable_ReturnsOnePageWithSkillNames()
        {
            Row("Skills", new { SkillId = 1, SkillName = "Testing" });
            Add("A", orderNo: 1);
            Add("B", orderNo: 2, skillId: 1);
            Add("C", orderNo: 3);
            int total = 0;
            // Page 1 of size 2 over three openings holds only C. Its RId is 3, its position in the
            // whole result, and total is 3.
            var page = _carriers.GetCarriersListByVariable("", "", 1, 2, ref total);
            Assert.Equal(3, total);
            Assert.Equal((3, "C"), (page.Single().RId, page.Single().JobTitle));
            // Null search and sort act like empty strings. B's SkillId 1 brings back the skill
            // name Testing.
            Assert.Equal("Testing", _carriers.GetCarriersListByVariable(null, null, 0, 2, ref total)[1].SkillName);
        }

        [Fact]
        public void GetCarriersListByVariable_SearchesSortsAndNumbersTheRows()
        {
            Row("Skills", new { SkillId = 1, SkillName = "Welding" });
            Add("Driver", orderNo: 1, city: "Pune");
            Add("Cook", orderNo: 2);
            Add("Fitter", orderNo: 3, skillId: 1);
            Add("Painter", orderNo: 4, city: "Pune");
            int total = 0;

            // Sort text matches regardless of case. RId follows the sorted order, 1 to 4, not
            // OrderNo.
            var sorted = _carriers.GetCarriersListByVariable("", "jobtitle desc", 0, 10, ref total);
            Assert.Equal(new[] { "Painter", "Fitter", "Driver", "Cook" }, sorted.Select(c => c.JobTitle));
            Assert.Equal(new[] { 1, 2, 3, 4 }, sorted.Select(c => c.RId));

            // pune matches the City column, and the JobTitle sort puts Driver before Painter.
            // total counts only the matching rows.
            Assert.Equal(new[] { "Driver", "Painter" }, _carriers.GetCarriersListByVariable("pune", "JobTitle", 0, 10, ref total).Select(c => c.JobTitle));
            Assert.Equal(2, total);
            // The search also matches the SkillName that comes from Skills.
            Assert.Equal("Fitter", _carriers.GetCarriersListByVariable("weld", "", 0, 10, ref total).Single().JobTitle);

            // Any sort text other than a known column with an optional direction is ignored, and
            // the default OrderNo order applies.
            foreach (string unsafeSort in new[] { "JobTitle; DROP TABLE Carriers", "Unknown", "JobTitle SIDEWAYS" })
            {
                Assert.Equal(new[] { "Driver", "Cook", "Fitter", "Painter" }, _carriers.GetCarriersListByVariable("", unsafeSort, 0, 10, ref total).Select(c => c.JobTitle));
            }
        }

        [Fact]
        public void GetCarriersListByVariable_EmptyPageFallsBackToThePageBefore()
        {
            Add("A");
            Add("B");
            Add("C");
            int total = 0;
            // Page 2 of size 2 over three openings holds only C. Page 3 lies past the end and
            // comes back empty.
            Assert.Equal("C", _carriers.GetCarriersListByVariable("", "", 2, 2, ref total).Single().JobTitle);
            Assert.Empty(_carriers.GetCarriersListByVariable("", "", 3, 2, ref total));
            // A search that matches nothing returns an empty page and sets total to 0.
            Assert.Empty(_carriers.GetCarriersListByVariable("nothing", "", 0, 2, ref total));
            Assert.Equal(0, total);
        }
    }
}
