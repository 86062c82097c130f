/*
 * Feeds one topology XML, two control blocks holding six processing blocks, through both parsers
 * of Protocal and checks each decoded block field by field. Xml fills the type placeholders with
 * the numeric codes of tagProcerType members. AssertBlocks turns each vertex's ProcrAttr bytes
 * back into its struct with DataPack.ToStruct. The last test removes required attributes and
 * expects the parse to throw.
 */
using System;
using System.IO;
using System.Text;
using Ixdenex.bas.Core;
using Xunit;
using static Ixdenex.bas.Core.ParmControl;
using static Ixdenex.bas.Core.Topo_S;

namespace Ixdenex.Tests.Bas
{
    public class TopologyTests
    {
        /// <summary>
        /// The placeholders {0} to {5} are the block types, so the text must go through
        /// string.Format before parsing; the vertex array is expected to hold 8 slots although only
        /// six procs are given.
        /// </summary>
        private const string Topo = @"<topo key='309902763' dsp='1' dev='1' elem='8' proc='6'>
<control id='1'>
 <proc id='1' type='{0}' pos='1' input='' output='2' channel='3' dsp='0'><property><InputIndex>3</InputIndex><Mute>1</Mute><IType>0</IType><Inverted>0</Inverted><ChanGain>-120</ChanGain><name>Mic 3</name><MeterProc>4</MeterProc><MeterPin>0</MeterPin>
  <IHWAttr><MicAttr><Gain>24</Gain><Phant>1</Phant></MicAttr><LineAttr><Sensitivity>-10</Sensitivity><Trim>2</Trim></LineAttr></IHWAttr></property></proc>
 <proc id='2' type='{1}' pos='2' input='1' output='5' channel='0' dsp='0'><property><Input>1,2,3</Input><InputNum>3</InputNum><OutputNum>1</OutputNum></property></proc>
 <proc id='4' type='{2}' pos='3' input='1' output='' channel='0' dsp='0'><property><InputNum>1</InputNum><InfiniteHold>0</InfiniteHold><HoldEnable>1</HoldEnable><AutoTrace>0</AutoTrace><HoldTime>500</HoldTime><MeterType>1</MeterType><ThresHold>-60</ThresHold><DefaultChn>0</DefaultChn></property></proc>
</control>
<control id='2'>
 <proc id='5' type='{3}' pos='1' input='2' output='6' channel='0' dsp='0'><property><InputNum>2</InputNum><OutputNum>2</OutputNum><InputMask>3,1</InputMask><InputGain><input>-10,-20</input><input>-30,-40</input></InputGain><OutputGain>-5,-6</OutputGain></property></proc>
 <proc id='6' type='{4}' pos='2' input='5' output='7' channel='0' dsp='0'><property><PEQFilter><ByPass>0</ByPass><FType>1</FType><FilterAttr><Freq>1000</Freq><Level>-30</Level><QValue>141</QValue></FilterAttr></PEQFilter>
  <PEQFilter><ByPass>1</ByPass><FType>2</FType><FilterAttr><Freq>8000</Freq><Level>60</Level><QValue>70</QValue></FilterAttr></PEQFilter><ByPassAll>0</ByPassAll><peq_t>2</peq_t></property></proc>
 <proc id='7' type='{5}' pos='3' input='6' output='' channel='0' dsp='0'><property><Bypass>0</Bypass><HLevel>-3</HLevel><LLevel>-4</LLevel><LCorner><Bypass>0</Bypass><Type>4</Type><Freq>120</Freq></LCorner><HCorner><Bypass>1</Bypass><Type>18</Type><Freq>9000</Freq></HCorner></property></proc>
</control></topo>";

        /// <summary>
        /// Callers may edit the template first, as the file test does, and formatting comes after
        /// that edit; the default argument formats the template unchanged.
        /// </summary>
        private static string Xml(string topo = Topo) => string.Format(topo, (int)tagProcerType.emInputCtrl, (int)tagProcerType.emRouter,
            (int)tagProcerType.emMeter, (int)tagProcerType.emMixer, (int)tagProcerType.emParamEQ, (int)tagProcerType.emCrossor);

        private static void AssertBlocks(topoGraph_t graph)
        {
            Assert.Equal(309902763u, graph.Topokey);
            Assert.Equal(8, graph.VertexArray.Length);
            // Vertices are indexed by proc id: slots 0 and 3 have no proc and keep PType 0, so
            // dropping them leaves the ids 1, 2, 4, 5, 6, 7 in order.
            Assert.Equal(new ushort[] { 1, 2, 4, 5, 6, 7 }, Array.ConvertAll(Array.FindAll(graph.VertexArray, v => v.PType != 0), v => v.PIndex));
            // Proc 6 sits in control 2, hence CIndex 2; its input '5' is stored as a byte array
            // padded with zeros, so the trailing NULs are trimmed before comparing.
            Assert.Equal(2u, graph.VertexArray[6].CIndex);
            Assert.Equal("5", Encoding.Default.GetString(graph.VertexArray[6].InputChannel).TrimEnd('\0'));

            // The proc's name element is expected in InputAlias, and the nested MicAttr and
            // LineAttr elements in the nested IHWAttr struct.
            var input = (InputCtrl_t)DataPack.ToStruct(graph.VertexArray[1].ProcrAttr, typeof(InputCtrl_t));
            Assert.Equal((3, 1, -120, "Mic 3", 24, 1, -10), (input.InputIndex, input.Mute, input.ChanGain,
                Encoding.Default.GetString(input.InputAlias).TrimEnd('\0'), input.IHWAttr.MicAttr.Gain, input.IHWAttr.MicAttr.Phant, input.IHWAttr.LineAttr.Sensitivity));
            var router = (Router_t)DataPack.ToStruct(graph.VertexArray[2].ProcrAttr, typeof(Router_t));
            // The Input list 1,2,3 fills the first three router slots, and the fourth stays 0.
            Assert.Equal(new byte[] { 1, 2, 3, 0 }, new[] { router.InputIndex[0], router.InputIndex[1], router.InputIndex[2], router.InputIndex[3] });
            var meter = (Meter_t)DataPack.ToStruct(graph.VertexArray[4].ProcrAttr, typeof(Meter_t));
            Assert.Equal((500, -60), (meter.HoldTime, (int)meter.Threshold));
            var mixer = (Mixer_t)DataPack.ToStruct(graph.VertexArray[5].ProcrAttr, typeof(Mixer_t));
            // The two input rows of InputGain are expected one after another from index 0: -10,
            // -20 and then -30, -40.
            Assert.Equal(new short[] { -10, -20, -30, -40 }, new[] { mixer.InputGain[0], mixer.InputGain[1], mixer.InputGain[2], mixer.InputGain[3] });
            // The OutputGain values are expected in the same InputGain array, starting at index
            // 32.
            Assert.Equal(new short[] { -5, -6 }, new[] { mixer.InputGain[32], mixer.InputGain[33] });
            var peq = (ParamEqualizer_t)DataPack.ToStruct(graph.VertexArray[6].ProcrAttr, typeof(ParamEqualizer_t));
            // The second PEQFilter element is checked through index 1, including its ByPass of 1.
            Assert.Equal((2, 8000, 60, 70, 1), (peq.PEQSectionNum, peq.PEQFilter[1].FilterAttr.Freq, peq.PEQFilter[1].FilterAttr.Level,
                peq.PEQFilter[1].FilterAttr.QValue, peq.PEQFilter[1].ByPass));
            var xover = (CrossoverF_t)DataPack.ToStruct(graph.VertexArray[7].ProcrAttr, typeof(CrossoverF_t));
            // The corner types are the raw numbers 4 and 18 of the XML, cast to FilterType_e for
            // the comparison.
            Assert.Equal((120, (FilterType_e)4, 9000, (FilterType_e)18, 1), (xover.LCorner.Freq, xover.LCorner.Type, xover.HCorner.Freq, xover.HCorner.Type, xover.HCorner.Bypass));
        }

        [Fact]
        public void LoadsTopologyFileBlockByBlock()
        {
            var path = Path.GetTempFileName();
            // The file reader joins <input> chunks as they stand, so each chunk but the last ends with a comma.
            File.WriteAllText(path, Xml(Topo.Replace("<input>-10,-20</input>", "<input>-10,-20,</input>")));
            // Both parsers fill the struct passed by ref, so each test starts from a new
            // topomatStruct_t.
            var topo = new topomatStruct_t();
            Protocal.AnalysisXmlFile(ref topo, path);
            File.Delete(path);
            AssertBlocks(topo.TopoFileData);
        }

        [Fact]
        public void LoadsTopologyString()
        {
            var topo = new topomatStruct_t();
            // The string parser takes the template as formatted, without the extra comma the file
            // reader needs.
            Protocal.AnalysisXmlString(ref topo, Xml());
            AssertBlocks(topo.TopoFileData);
        }

        [Fact]
        public void MissingRequiredAttributeThrows()
        {
            var path = Path.GetTempFileName();
            // Removing channel from the first proc is expected to make the file parser throw
            // NullReferenceException.
            File.WriteAllText(path, Xml().Replace(" channel='3'", ""));
            var topo = new topomatStruct_t();
            Assert.Throws<NullReferenceException>(() => Protocal.AnalysisXmlFile(ref topo, path));
            File.Delete(path);
            // Removing input from proc 7 checks the same failure in the string parser, reusing the
            // struct from the failed file parse.
            Assert.Throws<NullReferenceException>(() => Protocal.AnalysisXmlString(ref topo, Xml().Replace(" pos='3' input='6'", " pos='3'")));
        }
    }
}
