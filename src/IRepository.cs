namespace Sysalor.Utils.RepositoryEF
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Threading.Tasks;

    /// <summary>
    /// Internal contract. Delete assumes a single int primary key, and the bool results report only
    /// validation outcome, or that Delete found no row.
    /// </summary>
    interface IRepository<T> where T : class,new()
    {
        T GetById(Func<T, bool> WhereClause, params string[] includes);
        bool Insert(T entity);
        bool Update(T entity);
        bool Delete(int id);
        Task<List<T>> GetAll();
        List<T> GetAll(params string[] includes);
        List<T> Query(Func<T, bool> WhereClause, params string[] includes);
    }
}
