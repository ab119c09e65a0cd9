namespace Sysalor.Utils.RepositoryEF
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Sealed; it is built only through the internal constructor, which RepositoryFactory uses.
    /// </summary>
    public sealed class Repository<T> : IRepository<T> where T : class,new()
    {
        private Repository() { }
        DbContext _ctx;
        internal Repository(DbContext _ctx)
        {
            this._ctx = _ctx;
            // Queries return plain T instances rather than proxies, so related data comes only
            // from the include paths the caller passes.
            _ctx.Configuration.ProxyCreationEnabled = false;
        }

        /// <summary>
        /// Obtém a entidade do repositório de acordo com o where informado e as includes (relações a serem eagarrementes carregadas!).
        /// </summary>
        /// <param name="WhereClause">Expressão para filtrar de acordo com algo.</param>
        /// <param name="includes">Relações a serem eagarrementes carregadas no contexto!</param>
        /// <returns>Entidade T presente no contexto!</returns>
        public T GetById(Func<T, bool> WhereClause, params string[] includes)
        {
            IQueryable<T> query = _ctx.Set<T>().AsQueryable();
            // Passing no includes is fine; passing null explicitly makes Count throw
            // ArgumentNullException.
            if (includes.Count() > 0)
                foreach (string include in includes)
                    query = query.Include(include);
            return query.SingleOrDefault(WhereClause);
        }

        /// <summary>
        /// Insere uma entidade no BD.
        /// </summary>
        /// <param name="entity">Entidade a ser inserida.</param>
        /// <returns>True se salvo, false caso contrário.</returns>
        public bool Insert(T entity)
        {
            _ctx.Set<T>().Add(entity);
            return Save();
        }

        /// <summary>
        /// Atualiza uma entidade no BD.
        /// </summary>
        /// <param name="entity">Entidade atualizada.</param>
        public bool Update(T entity)
        {
            // Attaches the entity if it is detached and marks every scalar property for update.
            _ctx.Entry<T>(entity).State = EntityState.Modified;
            return Save();
        }

        /// <summary>
        /// Deleta a entidade que possui a Primary Key do valor informado.
        /// </summary>
        /// <param name="id">Valor da PK.</param>
        public bool Delete(int id)
        {
            // Find works only for a single int key.
            T record = _ctx.Set<T>().Find(id);
            if (record == null)
                return false;
            _ctx.Entry<T>(record).State = EntityState.Deleted;
            return Save();
        }

#pragma warning disable CS1591 // Compilando comentários para o XML de documentação, não há comentários XML para tipos/membros não documentados
        /// <summary>
        /// Aplica as alterações no contexto.
        /// </summary>
        private bool Save()
        {
            try
            {
                _ctx.SaveChanges();
            }
            catch (System.Data.Entity.Validation.DbEntityValidationException)
            {
                return false;
            }
            return true;
        }
#pragma warning restore CS1591 // Compilando comentários para o XML de documentação, não há comentários XML para tipos/membros não documentados



        public List<T> GetAll(params string[] includes)
        {
            IQueryable<T> query = _ctx.Set<T>().AsQueryable();
            if (includes.Count() > 0)
                foreach (string include in includes)
                    query = query.Include(include);
            return query.ToList();
        }

        /// <summary>
        /// Loads no related data.
        /// </summary>
        public async Task<List<T>> GetAll()
        {
            return await _ctx.Set<T>().ToListAsync();
        }

        public List<T> Query(Func<T, bool> WhereClause, params string[] includes)
        {
            IQueryable<T> query = _ctx.Set<T>().AsQueryable();
            if (includes.Count() > 0)
                foreach (string include in includes)
                    query = query.Include(include);
            // As in GetById, Where takes a Func and filters in memory.
            return query.Where(WhereClause).ToList();
        }


    }
}
