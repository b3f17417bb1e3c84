using System;
using System.Collections.Generic;
using LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator;
using Xunit;

namespace LANBEREL.WpfFormEngine.Tests
{
    /// <summary>
    /// Form functions as the form engine's evaluator computes them over the values of a form's
    /// fields. A symbol of a formula holds the values its fields gave, one value or the list of a
    /// group of fields; parsing a formula text needs the WPF resource loader, so the trees are
    /// built here as the parser builds them.
    /// </summary>
    public class FormFunctionTests
    {
        private static ExpTreeNode Function(string name, object fieldValues)
        {
            var node = new ExpTreeNode { NodeType = TreeNodeType.Function, Symbol = name };
            if (fieldValues != null)
                node.RightBrunch = new ExpTreeNode { NodeType = TreeNodeType.Variable, Symbol = "Row.Amount", Value = fieldValues };
            return node;
        }

        [Fact]
        public void Sum_adds_the_filled_fields_of_a_group()
        {
            // Fields hold text with a comma or a dot, or numbers; empty fields are left out.
            var result = ExpressionEvaluate.Evaluate(Function("Sum", new List<object> { "1,5", 2.0, "", "3.5", null }));

            Assert.Equal(7.0, result);
        }

        [Fact]
        public void Count_counts_filled_fields_whatever_they_hold()
        {
            var result = ExpressionEvaluate.Evaluate(Function("Count", new List<object> { "Иванов", " ", 5.0, null }));

            Assert.Equal(2.0, result);
        }

        [Fact]
        public void Sum_of_a_field_that_is_not_a_number_gives_an_error_value()
        {
            var result = ExpressionEvaluate.Evaluate(Function("Sum", new List<object> { "10", "десять" }));

            var error = Assert.IsType<EvaluatorException>(result);
            Assert.Contains("десять", error.Message);
        }

        [Fact]
        public void Function_without_argument_gives_an_error_value()
        {
            var node = Function("Sum", null);

            var error = Assert.IsType<EvaluatorException>(ExpressionEvaluate.Evaluate(node));
            Assert.Same(node, error.Node);
        }

        [Fact]
        public void Unknown_function_throws()
        {
            var error = Assert.Throws<Exception>(() => ExpressionEvaluate.Evaluate(Function("Avg", "1")));

            Assert.Contains("Avg", error.Message);
        }
    }
}
