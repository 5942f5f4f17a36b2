/*
 * Loads every module reachable from a top-level module as one flat list, with each row's depth in
 * the tree, using a single recursive SQL query whose columns are mapped by name onto
 * ModuleViewModel.
 */
using JALNOREL.Common.Models.DbModels;
using JALNOREL.Common.Models.ViewModels;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

namespace JALNOREL.BOL
{
    /// <summary>
    /// Module BSO implementation
    /// </summary>
    public class ModuleBSO : BSOBase<Module, JALNORELContext>
    {
        /// <summary>
        /// Module Hierarcial structure
        /// </summary>
        /// <returns></returns>
        public List<ModuleViewModel> GetAllModuleHierarchical()
        {
            // Modules with no parent are level 0, and each module whose parent is already found is
            // added one level deeper, so a module that never links back to a root is left out.
            // Order is bracketed because it is an SQL keyword. Sorting by Level then Order lists
            // all roots first: roots A (order 1) and B (order 2), with C a child of B, come back
            // as A, B, C.
            var query = Context.Database.SqlQuery<ModuleViewModel>
            (@"
                 WITH  temporary 
                (
		             Level
		            ,Id
		            ,ParentModuleId
		            ,Name
                    ,[Order]
                    ,Icon
                    ,Link
                )
                AS
		        (
			        SELECT 
			            0 as Level
				       ,Id
				       ,ParentModuleId --ISNULL(, 0)
				       ,Name
                       ,[Order]
                       ,Icon
                       ,Link
			        FROM Module
				        WHERE ParentModuleId IS NULL
			
                    UNION all
					
                    SELECT  
                            Level + 1,  t.Id
					        ,t.ParentModuleId --ISNULL(t.ParentModuleId, 0)
						    ,t.Name
                            ,t.[Order]
                            ,t.Icon
                            ,t.Link
					    FROM Module as t 
							    JOIN temporary as t1
					    ON t.ParentModuleId = t1.Id
		        )
                SELECT * FROM temporary ORDER BY Level,[Order]");
            // The query runs only here, and with no top-level modules the list is empty.
            return query.ToList();
        }
    }        
}
