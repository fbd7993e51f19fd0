/*
 * Checks Tree and PatternTree through their public calls: paths of names are added with a memo at
 * the end, looked up, and listed as leaves, while bad input must throw and leave the tree
 * unchanged.
 */
using System;
using System.Linq;
using GalroTec.Trees;
using Xunit;

namespace GalroTec.Tests
{
    public class TreeTests
    {
        [Fact]
        public void TreeAddsContainsAndGetsNamePaths()
        {
            Tree<string> tree = new Tree<string>();
            Assert.Empty(tree.GetAllLeafNodes());
            tree.AddNode(new[] { "a", "b", "c" }, "abc");
            tree.AddNode(new[] { "a", "d" }, "ad");
            tree.AddNode(new[] { "e" }, "e");

            Assert.True(tree.ContainsNode(new[] { "a", "b" }));
            // Paths are ordered, so the same names in another order form an absent path.
            Assert.False(tree.ContainsNode(new[] { "b", "a" }));
            Assert.Equal("ad", tree.GetNode(new[] { "a", "d" }).MemoObject);
            Assert.Equal("a,b,c", tree.GetNode(new[] { "a", "b", "c" }).GetNodePathString());
            // Leaves come depth first in the order their branches were added; a node with
            // children, such as a, is not a leaf.
            Assert.Equal(new[] { "abc", "ad", "e" }, tree.GetAllLeafNodes().Select(n => n.MemoObject));
            // Each name is listed once, in the order it was first met, so d follows c because it
            // first appears in the second path.
            Assert.Equal(new[] { "a", "b", "c", "d", "e" }, tree.NodeNameList);
            // GetNode throws for a path that doesn't exist, even though both names are known,
            // where ContainsNode gives false.
            Assert.Throws<ArgumentException>(() => tree.GetNode(new[] { "e", "a" }));
        }

        [Fact]
        public void TreeRefusesRepeatedPathsAndNames()
        {
            Tree<string> tree = new Tree<string>();
            tree.AddNode(new[] { "a", "b" }, "first");
            // Adding an existing path again throws and keeps the first memo; a name repeated
            // inside one path is refused as well.
            Assert.Throws<ArgumentException>(() => tree.AddNode(new[] { "a", "b" }, "second"));
            Assert.Throws<ArgumentException>(() => tree.AddNode(new[] { "x", "y", "x" }, "repeat"));
            Assert.Equal("first", tree.GetNode(new[] { "a", "b" }).MemoObject);
            // The refused x,y,x path left no branch behind, so only one leaf exists.
            Assert.Single(tree.GetAllLeafNodes());
        }

        [Fact]
        public void PatternTreeListsPatternsAndMemos()
        {
            PatternTree<string> tree = new PatternTree<string>(new[] { "hp", "mp" });
            tree.AddNode(new[] { "hp=5", "mp=3" }, "memo");
            tree.AddNode(new[] { "hp=5", "mp=4" }, "other");
            tree.AddNode(new[] { "hp=6", "mp=3" }, null);

            // Each entry prints as its pattern, a comma and then its memo, so a null memo leaves
            // the string ending in a comma.
            Assert.Equal(new[] { "hp=5,mp=3,memo", "hp=5,mp=4,other", "hp=6,mp=3," },
                tree.GetAllPatternAndMemoList().Select(p => p.ToString()));
            Assert.Equal("hp=5,mp=4", tree.GetAllPatternAndMemoList()[1].GetPatternString());
            Assert.True(tree.ContainsNode(new[] { "hp=6", "mp=3" }));
        }

        [Fact]
        public void PatternTreeRefusesBadEntriesAndLeavesTreeAsItWas()
        {
            PatternTree<string> tree = new PatternTree<string>(new[] { "hp", "mp" });
            tree.AddNode(new[] { "hp=5", "mp=3" }, "memo");
            // Each entry must give every pattern name as name=number: an unknown name, a short
            // path or a missing value is an ArgumentException, and a value that isn't a number is
            // a FormatException.
            Assert.Throws<ArgumentException>(() => tree.AddNode(new[] { "hp=1", "sp=3" }, "unknown name"));
            Assert.Throws<ArgumentException>(() => tree.AddNode(new[] { "hp=1" }, "too few"));
            Assert.Throws<ArgumentException>(() => tree.AddNode(new[] { "hp=1", "mp" }, "no value"));
            Assert.Throws<FormatException>(() => tree.AddNode(new[] { "hp=1", "mp=x" }, "not a number"));
            Assert.Throws<ArgumentException>(() => tree.ContainsNode(new[] { "hp=5" }));
            Assert.Equal(new[] { "hp=5,mp=3,memo" }, tree.GetAllPatternAndMemoList().Select(p => p.ToString()));
            // Neither the entries nor the name list grew, so no part of a refused entry was kept.
            Assert.Equal(new[] { "hp=5", "mp=3" }, tree.NodeNameList);
        }
    }
}
