// Stand-in for DevExtreme.AspNet.Data/Mvc (not served by NuGet): binds the grid's load options from the
// query string and really sorts, counts and pages the data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.ModelBinding;
using Newtonsoft.Json.Linq;
using DevExtreme.AspNet.Data.ResponseModel;

namespace DevExtreme.AspNet.Data
{
    public class SortingInfo
    {
        public string Selector { get; set; }
        public bool Desc { get; set; }
    }

    public class DataSourceLoadOptionsBase
    {
        public int Skip { get; set; }
        public int Take { get; set; }
        public bool RequireTotalCount { get; set; }
        public SortingInfo[] Sort { get; set; }
    }

    public static class DataSourceLoader
    {
        /// <summary>
        /// Applies only sorting, paging and the total count. DevExtreme's DataSourceLoader also
        /// applies filter, grouping and summary options, which do not exist in this stub.
        /// </summary>
        public static LoadResult Load<T>(IEnumerable<T> source, DataSourceLoadOptionsBase options)
        {
            options = options ?? new DataSourceLoadOptionsBase();
            IQueryable<T> query = source.AsQueryable();
            var result = new LoadResult();
            if (options.RequireTotalCount) result.totalCount = query.Count();
            var sorts = options.Sort ?? new SortingInfo[0];
            // LINQ to Entities skips only sorted input: as DevExtreme does, page unsorted data by its key.
            var call = query.Expression as MethodCallExpression;
            if (sorts.Length == 0 && options.Skip > 0 && !(call != null && (call.Method.Name.StartsWith("OrderBy") || call.Method.Name.StartsWith("ThenBy"))))
            {
                var keys = typeof(T).GetProperties().Where(p => p.PropertyType.IsValueType || p.PropertyType == typeof(string)).ToList();
                var key = keys.FirstOrDefault(p => p.IsDefined(typeof(KeyAttribute), true)) ?? keys.FirstOrDefault();
                if (key != null) sorts = new[] { new SortingInfo { Selector = key.Name } };
            }
            bool first = true;
            foreach (var sort in sorts)
            {
                var property = typeof(T).GetProperty(sort.Selector ?? "");
                if (property == null) continue;
                var parameter = Expression.Parameter(typeof(T));
                var key = Expression.Lambda(Expression.Property(parameter, property), parameter);
                string method = (first ? "OrderBy" : "ThenBy") + (sort.Desc ? "Descending" : "");
                query = (IQueryable<T>)typeof(Queryable).GetMethods()
                    .Single(m => m.Name == method && m.GetParameters().Length == 2)
                    .MakeGenericMethod(typeof(T), property.PropertyType)
                    .Invoke(null, new object[] { query, key });
                first = false;
            }
            if (options.Skip > 0) query = query.Skip(options.Skip);
            if (options.Take > 0) query = query.Take(options.Take);
            result.data = query.ToList();
            return result;
        }
    }
}

namespace DevExtreme.AspNet.Data.ResponseModel
{
    public class LoadResult
    {
        public IEnumerable data { get; set; }
        public int totalCount { get; set; } = -1;
    }
}

namespace DevExtreme.AspNet.Mvc
{
    [ModelBinder(typeof(DataSourceLoadOptionsBinder))]
    public class DataSourceLoadOptions : DevExtreme.AspNet.Data.DataSourceLoadOptionsBase
    {
    }

    public class DataSourceLoadOptionsBinder : IModelBinder
    {
        /// <summary>
        /// Reads only skip, take, requireTotalCount and sort from the query string. DevExtreme's
        /// binder also reads filter, group, summary and other load options, which are ignored here.
        /// </summary>
        public bool BindModel(HttpActionContext actionContext, ModelBindingContext bindingContext)
        {
            var query = actionContext.Request.GetQueryNameValuePairs().ToDictionary(p => p.Key, p => p.Value, StringComparer.OrdinalIgnoreCase);
            var options = new DataSourceLoadOptions();
            string value;
            if (query.TryGetValue("skip", out value)) options.Skip = Convert.ToInt32(value);
            if (query.TryGetValue("take", out value)) options.Take = Convert.ToInt32(value);
            if (query.TryGetValue("requireTotalCount", out value)) options.RequireTotalCount = Convert.ToBoolean(value);
            if (query.TryGetValue("sort", out value) && !string.IsNullOrEmpty(value))
                options.Sort = JArray.Parse(value).Select(s => new DevExtreme.AspNet.Data.SortingInfo
                {
                    Selector = (string)s["selector"],
                    Desc = (bool?)s["desc"] ?? false
                }).ToArray();
            bindingContext.Model = options;
            return true;
        }
    }
}
