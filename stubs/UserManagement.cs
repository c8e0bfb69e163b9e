// Stand-in for the user management service of the system (Melteria.UserManagement): patients, and the
// referring physician form's DTO.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melteria.UserManagement.Patient
{
    public interface IPatientAppService
    {
        Task<PatientDto> GetAsync(Guid id);
    }

    public class PatientDto
    {
        public Guid Id { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string SecondaryLanguageName { get; set; }
        public Guid? NationalityId { get; set; }
        public Guid? IdentityTypeId { get; set; }
        public string IdentityTypeValue { get; set; }
        public DateTime? DateOfBirth { get; set; }
        public string Height { get; set; }
        public string Weight { get; set; }
        public bool IsActive { get; set; }
        public string PlatformUniqueId { get; set; }
        public string Password { get; set; }
        public string Notes { get; set; }
        public List<PatientContactInfoDto> PatientContactInfoDto { get; set; } = new();
    }

    public class StubPatientAppService : IPatientAppService
    {
        private readonly Melteria.Stubs.StubDataStore _store;

        public StubPatientAppService(Melteria.Stubs.StubDataStore store)
        {
            _store = store;
        }

        /// <summary>
        /// Null for an unknown patient.
        /// </summary>
        public Task<PatientDto> GetAsync(Guid id) =>
            Task.FromResult(System.Linq.Enumerable.FirstOrDefault(_store.Read().Patients, p => p.Id == id));
    }

    public class PatientContactInfoDto
    {
        public ContactInfo ContactInfoId { get; set; }
        public string Value { get; set; }
    }

    public enum ContactInfo
    {
        Mobile,
        Phone,
        Email
    }
}

namespace Melteria.UserManagement.ReferringPhysician
{
    public class CreateUpdateReferringPhysicianDto
    {
    }
}
