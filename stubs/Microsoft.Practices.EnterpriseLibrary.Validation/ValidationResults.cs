// Stand-in replacement for the Enterprise Library 5 Validation Application Block
// (Microsoft.Practices.EnterpriseLibrary.Validation): validation results and their filtering by tag.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// One failure: the message, the object and member key it concerns, and the validator's tag.
    /// </summary>
    public class ValidationResult
    {
        public ValidationResult(string message, object target, string key, string tag, Validator validator)
        {
            Message = message;
            Target = target;
            Key = key;
            Tag = tag;
            Validator = validator;
        }

        public string Message { get; private set; }

        public object Target { get; private set; }

        public string Key { get; private set; }

        public string Tag { get; private set; }

        public Validator Validator { get; private set; }

        public override string ToString()
        {
            return Message;
        }
    }

    public enum TagFilter
    {
        /// <summary>Keep the results whose tag is among the given tags.</summary>
        Include,
        /// <summary>Keep the results whose tag is not among the given tags.</summary>
        Ignore
    }

    /// <summary>
    /// The failures of one validation run; empty means valid.
    /// </summary>
    public class ValidationResults : IEnumerable<ValidationResult>
    {
        private readonly List<ValidationResult> results = new List<ValidationResult>();

        public bool IsValid
        {
            get { return results.Count == 0; }
        }

        public int Count
        {
            get { return results.Count; }
        }

        public void AddResult(ValidationResult validationResult)
        {
            results.Add(validationResult);
        }

        /// <summary>
        /// A new set holding the results that pass the filter; a null tag list stands for the
        /// null tag.
        /// </summary>
        public ValidationResults FindAll(TagFilter tagFilter, params string[] tags)
        {
            string[] filterTags = tags ?? new string[] { null };
            var found = new ValidationResults();
            foreach (var result in results)
            {
                bool tagged = Array.IndexOf(filterTags, result.Tag) >= 0;
                if (tagged == (tagFilter == TagFilter.Include))
                {
                    found.AddResult(result);
                }
            }
            return found;
        }

        public IEnumerator<ValidationResult> GetEnumerator()
        {
            return results.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
