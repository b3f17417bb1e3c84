/*
 * Base for XML document validators that record failures in a caller-supplied error list instead of
 * throwing. Derived classes implement Validate with the Validate helpers, which add an exception
 * to Errors and return false on failure. They read header attributes through GetElementValue.
 * Setting Document decides IsCorrection, which changes how the root element and its children are
 * found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Validators
{
	internal abstract class Validator
	{
		#region Constants

		protected const string Root = "F4REPORT";

		protected const string NumCorr = "NumCorr";

		#endregion

		#region Fields

		private int _previousErrorsCount;
		private XDocument _document;

		#endregion

		#region Properties

		internal IList<Exception> Errors { get; private set; }

		protected XDocument Document
		{
			get { return _document; }
			set
			{
				_document = value;
				// True when any element anywhere carries a NumCorr attribute; lookups then ignore
				// namespaces and match local names only.
				IsCorrection = _document.Descendants().Any(e => e.Attribute(NumCorr).IsNotNull());
			}
		}

		#endregion

		#region Validate

		public abstract bool Validate();

		#endregion

		#region Constructors & destructors

		protected Validator(IList<Exception> listErrors, XDocument xDocument)
			: this(listErrors)
		{
			Document = xDocument;
		}

		protected Validator(IList<Exception> listErrors)
		{
			if (listErrors == null)
			{ 
				throw new ArgumentNullException("listErrors");
			}
			Errors = listErrors;
			ResetErrorsCounter();
		}

		#endregion

		#region Protected methods

		/// <summary>
		/// The list can be shared and may already hold errors, so HasErrors counts only errors
		/// added after this snapshot: 2 errors at construction and 3 now gives 1, so HasErrors is
		/// true.
		/// </summary>
		protected void ResetErrorsCounter()
		{
			_previousErrorsCount = Errors.Count;
		}

		protected virtual bool HasErrors
		{
			get { return Errors.Count - _previousErrorsCount > 0; }
		}

		protected bool Validate(bool rightCondition, string errorText, Type typeException = null)
		{
			if (!rightCondition)
			{
				// The exception is built and added inside Validate(Action), which returns true
				// once it was added, so the negation yields false for a failed condition.
				rightCondition = Validate(() =>
				{
					Exception e = typeException == null
						? new Exception(errorText)
						: (Exception)Activator.CreateInstance(typeException, errorText);
					Errors.Add(e);
				});
				return !rightCondition;
			}
			return true;
		}

		protected bool Validate(bool rightCondition, string errorText, Exception exception)
		{
			if (!rightCondition)
			{
				Errors.Add(exception);
			}
			return rightCondition;
		}

		protected bool Validate(Action action)
		{
			bool success = false;
			try
			{
				action();
				success = true;
			}
			catch (Exception e)
			{
				Errors.Add(e);
			}
			return success;
		}

		/// <summary>
		/// Returns defaultValue when the child element is missing or its attribute is absent or
		/// empty.
		/// </summary>
		protected string GetElementValue(string elementName, string attributeName, string defaultValue = "")
		{
			XElement child;
			if (IsCorrection)
			{
				child = RootElement.Elements().FirstOrDefault(e => e.Name.LocalName == elementName);
			}
			else
			{
				child = RootElement.Element(XName.Get(elementName, QXmlns));
			}

			if (child == null)
			{
				return defaultValue;
			}

			var value = (string)child.Attribute(XName.Get(attributeName));
			return (!string.IsNullOrEmpty(value)) ? value : defaultValue;
		}

		protected XElement RootElement
		{
			get
			{
				if (IsCorrection)
				{
					return Document.Elements().First(e => e.Name.LocalName == Root);
				}
				return Document.Element(XName.Get(Root, QXmlns));
			}
		}

		/// <summary>
		/// Namespace used for lookups in documents that are not corrections; it is empty unless a
		/// derived class overrides it.
		/// </summary>
		protected virtual string QXmlns
		{
			get { return string.Empty; }
		}

		protected bool IsCorrection { get; set; }

		#endregion
	}
}
