using System;
using System.Data.Entity;
using System.Threading;

namespace JALNOREL.BOL
{
    /// <summary>
    /// Base of every Business Service Object: the shared Context and the generic Insert, Update
    /// and Delete. A BSO created while another is alive on the same thread uses that one's
    /// Context, so nested BSOs write inside one transaction; only the creator disposes it.
    /// </summary>
    public abstract class BSOBase<TEntity, TContext> : IDisposable
        where TEntity : class
        where TContext : DbContext, new()
    {
        private static readonly LocalDataStoreSlot SharedSlot = Thread.GetNamedDataSlot(typeof(TContext).FullName);
        private readonly bool ownsContext;

        protected TContext Context { get; private set; }

        protected BSOBase()
        {
            Context = (TContext)Thread.GetData(SharedSlot);
            if (Context == null)
            {
                Context = new TContext();
                ownsContext = true;
                Thread.SetData(SharedSlot, Context);
            }
        }

        public void Insert(TEntity entity)
        {
            Context.Set<TEntity>().Add(entity);
            Context.SaveChanges();
        }

        public void Update(TEntity entity)
        {
            Context.Entry(entity).State = EntityState.Modified;
            Context.SaveChanges();
        }

        public void Delete(TEntity entity)
        {
            Context.Entry(entity).State = EntityState.Deleted;
            Context.SaveChanges();
        }

        public void Dispose()
        {
            if (ownsContext)
            {
                Thread.SetData(SharedSlot, null);
                Context.Dispose();
            }
        }
    }
}
