/*
 * Checks BlockType.Compare, which matches eight neighbour places against a pattern, in each of its
 * three input forms: an int bitmask, a bool array and a byte array, each run through the same four
 * cases.
 */
using Xunit;

// Floor: {0,2,0, 1,1, 1,1,1}; in the bitmask, place 0 is the highest of the eight bits.
public class BlockTypeTests
{
    [Fact]
    public void CompareBitmask()
    {
        // Places 0–2 are 0 and places 3–7 are 1, so place 1 meets Floor's 2 and places 3–7 meet
        // its 1s.
        Assert.True(BlockType.Compare(0b00011111, BlockType.Floor));
        Assert.False(BlockType.Compare(0b00011110, BlockType.Floor));   // an inner place is outside
        Assert.False(BlockType.Compare(0b01011111, BlockType.Floor));   // an outer place is inside
        Assert.True(BlockType.Compare(0b10111111, BlockType.Floor));    // "don't care" places ignored
    }

    [Fact]
    public void CompareBools()
    {
        bool o = false, i = true;
        // Here true is inside and false is outside, in place order, giving the same four
        // neighbourhoods as the bitmask test.
        Assert.True(BlockType.Compare(new[] { o, o, o, i, i, i, i, i }, BlockType.Floor));
        Assert.False(BlockType.Compare(new[] { o, o, o, i, i, i, i, o }, BlockType.Floor));
        Assert.False(BlockType.Compare(new[] { o, i, o, i, i, i, i, i }, BlockType.Floor));
        Assert.True(BlockType.Compare(new[] { i, o, i, i, i, i, i, i }, BlockType.Floor));
    }

    [Fact]
    public void CompareBytes()
    {
        // In the byte form, 1 is inside and 2 is outside, as in the pattern.
        Assert.True(BlockType.Compare(new byte[] { 2, 2, 2, 1, 1, 1, 1, 1 }, BlockType.Floor));
        Assert.False(BlockType.Compare(new byte[] { 2, 2, 2, 1, 1, 1, 1, 2 }, BlockType.Floor));
        Assert.False(BlockType.Compare(new byte[] { 2, 1, 2, 1, 1, 1, 1, 1 }, BlockType.Floor));
        Assert.True(BlockType.Compare(new byte[] { 1, 2, 1, 1, 1, 1, 1, 1 }, BlockType.Floor));
    }

    [Fact]
    public void CompareRejectsBadInput()
    {
        // Assert.Throws here requires exactly System.Exception, and the cases are a seven-place
        // pattern, a mask past eight bits, a pattern value of 3, and lengths 8 against 9.
        Assert.Throws<System.Exception>(() => BlockType.Compare(0, new byte[7]));
        Assert.Throws<System.Exception>(() => BlockType.Compare(512, BlockType.Floor));
        Assert.Throws<System.Exception>(() => BlockType.Compare(new bool[8], new byte[] { 3, 0, 0, 0, 0, 0, 0, 0 }));
        Assert.Throws<System.Exception>(() => BlockType.Compare(new byte[8], new byte[9]));
    }
}
