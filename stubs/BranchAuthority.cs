// Stand-in for the branch authority library (AbpExt.BranchAuthority): the signed-in user's branches.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melteria.Stubs;
using Volo.Abp.Users;

namespace AbpExt.BranchAuthority.Abstractions
{
    public interface ICurrentAuthorityBranch
    {
        Guid? Id { get; }
    }

    public interface IBranchAuthorityStore
    {
        /// <summary>
        /// The user's branches, id to name.
        /// </summary>
        Task<Dictionary<Guid, string>> GetUserAuthorityBranchConfigurationsAsync(Guid userId);
    }

    /// <summary>
    /// Branches and the current branch from the user's record in the stubs' data file.
    /// </summary>
    public class StubBranchAuthority : ICurrentAuthorityBranch, IBranchAuthorityStore
    {
        private readonly StubDataStore _store;
        private readonly ICurrentUser _currentUser;

        public StubBranchAuthority(StubDataStore store, ICurrentUser currentUser)
        {
            _store = store;
            _currentUser = currentUser;
        }

        public Guid? Id => _store.Read().Users.FirstOrDefault(u => u.Id == _currentUser.Id)?.CurrentBranchId;

        public Task<Dictionary<Guid, string>> GetUserAuthorityBranchConfigurationsAsync(Guid userId)
        {
            var data = _store.Read();
            var branchIds = data.Users.FirstOrDefault(u => u.Id == userId)?.BranchIds ?? new List<Guid>();
            return Task.FromResult(data.Branches.Where(b => branchIds.Contains(b.Id)).ToDictionary(b => b.Id, b => b.Name));
        }
    }
}
