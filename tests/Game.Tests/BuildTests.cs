using Com.Albetro.Cod.Protocol;
using Google.Protobuf;
using Xunit;

namespace Game.Tests;

public class ProtocolTests
{
    [Fact]
    public void CmdWrapperRoundTripsThroughItsParser()
    {
        var wrapper = new CmdWrapper { CmdNumber = 7, CmdData = ByteString.CopyFromUtf8("x") };
        var back = CmdWrapper.Parser.ParseFrom(wrapper.ToByteArray());
        Assert.Equal(7, back.CmdNumber);
        Assert.Equal("x", back.CmdData.ToStringUtf8());
    }
}
