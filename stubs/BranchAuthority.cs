// Stand-in for the branch authority library (AbpExt.BranchAuthority): the signed-in user's branches.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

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
}
