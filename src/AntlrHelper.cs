/*
 * Parses data link expressions with the ANTLR-generated DataLinkExpression lexer and parser, and
 * collects the data items named in the resulting syntax tree. RetrieveDataItems parses first and
 * walks the tree only when parsing succeeded. The walk recurses through each node's first two
 * children and asks TryExtractDataItemFromTree whether a node is itself a data item. An optional
 * tag name filters out matching items before they reach the result list.
 */
using System.Collections.Generic;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink;
using System;
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    #region Antlr Helper

    /// <summary>
    /// Help to extract data items from an expression
    /// </summary>
    class AntlrHelper
    {
        /// <summary>
        /// Same as the two-argument overload with an empty ignore tag, so no item is filtered out.
        /// </summary>
        public static IEnumerable<string> RetrieveDataItems(string expression)
        {
            return RetrieveDataItems(expression, string.Empty);
        }

        /// <summary>
        /// Retrieve all data items from a given expression and ignore a tag name.
        /// </summary>
        /// <param name="expression">an expression</param>
        /// <param name="ignoreTag">a tag name to ignore</param>
        public static IEnumerable<string> RetrieveDataItems(string expression, string ignoreTag)
        {
            // When parsing throws, the tree stays null and the walk is skipped, so a malformed
            // expression yields an empty list rather than an error.
            List<string> dataItems = new List<string>();
            CommonTree tree = null;
            if (ParseExpression(expression, ref tree))
            {
                GetAllDataItemsFromTree(tree, dataItems, ignoreTag);
            }
            return dataItems;
        }

        /// <summary>
        /// Traverse through nodes and extract data item on a given tree.
        /// </summary>
        /// <param name="tree">a given tree</param>
        /// <param name="dataItems">a list of data items</param>
        /// <param name="ignoreTag">a tag name to ignore</param>
        private static void GetAllDataItemsFromTree(CommonTree tree, List<string> dataItems, string ignoreTag)
        {
            // The left subtree is visited before the node itself and the right subtree after it,
            // so items come out in left-to-right expression order. Only children 0 and 1 are
            // visited, and a null child ends that branch.
            var leftChild = (CommonTree)tree.GetChild(0);
            if (null != leftChild)
            {
                GetAllDataItemsFromTree(leftChild, dataItems, ignoreTag);
            }

            string dataItem;
            if (TryExtractDataItemFromTree(tree, out dataItem) && !string.IsNullOrEmpty(dataItem))
            {
                // The filter is a case-sensitive substring test, so an ignore tag of "FIC" drops
                // both "FIC100.PV" and "XFIC.PV".
                if (string.IsNullOrEmpty(ignoreTag) || !dataItem.Contains(ignoreTag))
                {
                    dataItems.Add(dataItem);
                }
            }
            else
            {
                // The right subtree is searched only when this node gave no non-empty item. A node
                // that is a data item is treated as a leaf, even when the item was dropped by the
                // ignore tag.
                var rightChild = (CommonTree)tree.GetChild(1);
                if (null != rightChild)
                {
                    GetAllDataItemsFromTree(rightChild, dataItems, ignoreTag);
                }
            }
        }

        private static bool ParseExpression(string expression, ref CommonTree tree)
        {
            DataLinkExpressionLexer lexer;
            CommonTokenStream tokenStream;
            DataLinkExpressionParser parser;
            DataLinkExpressionParser.expression_return expressionReturn;
            ICharStream charStream;
            // Any exception from lexing or parsing is reported as false instead of being passed to
            // the caller.
            try
            {
                charStream = new ANTLRStringStream(expression);
                lexer = new DataLinkExpressionLexer(charStream);
                tokenStream = new CommonTokenStream(lexer);
                parser = new DataLinkExpressionParser(tokenStream);
                expressionReturn = parser.expression();
                tree = (CommonTree)expressionReturn.Tree;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool TryExtractDataItemFromTree(CommonTree tree, out string dataItem)
        {
            dataItem = null;
            string[] parameters = null;
            bool canRetrieve = true;
            // The cases test numeric node token types. Types 35, 36 and 38 hold function text,
            // from which the argument is taken with its surrounding quotes removed.
            switch (tree.Type)
            {
                case 28:
                    dataItem = tree.Text;
                    break;

                case 35:
                case 36:
                case 38:
                    dataItem = DataLinkStaticHelper.RemoveStartEndQuotes(DataLinkStaticHelper.GetFunctionContent(tree.Text));
                    break;

                // Type 37 returns true with an empty item, which the caller's IsNullOrEmpty check
                // still treats as "no item", so the walk goes on into the right child.
                case 37:
                    dataItem = "";
                    break;

                // For type 39, the function content is split on the parameter separator and only
                // the first parameter is kept as the data item.
                case 39:
                    parameters = DataLinkStaticHelper.ExtractFunctionParameter(
                        DataLinkStaticHelper.GetFunctionContent(tree.Text),
                        DataLinkConstants.FunctionParameterSeparator
                    );
                    dataItem = parameters[0];
                    break;

                default:
                    canRetrieve = false;
                    break;
            }

            return canRetrieve;
        }
    }

    #endregion
}
