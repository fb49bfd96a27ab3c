/*
 * Turns control-system signals into text commands for a matrix switcher and sends every command
 * out on the one TX_MATRIX serial output. LogosSplusInitialize builds and registers each signal,
 * then attaches one handler per input event. Each handler formats its input's current value into a
 * command string that ends in "!\r\n" and writes it to TX_MATRIX. The handlers keep no state
 * between events, so the order in which inputs change does not matter. The nested classes turn the
 * boolean results of event and mutex calls into 1/0 integers.
 */
using System;
using Crestron.SimplSharp;
using Crestron.SimplSharpPro;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp.CrestronIO;

namespace UserModule_BG_8K_88MA
{
    /// <summary>
    /// Signal fields are assigned in LogosSplusInitialize, so no handler may run before that method
    /// has finished.
    /// </summary>
    public class UserModuleClass_BG_8K_88MA : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        
        
        /// <summary>
        /// Join indexes are counted separately for each signal kind, each in its own list, so
        /// analog index 0 and digital index 0 do not collide.
        /// </summary>
        const uint RX_MATRIX__AnalogSerialInput__ = 0;
        const uint POWER_ON__DigitalInput__ = 0;
        const uint POWER_OFF__DigitalInput__ = 1;
        const uint STORE_PRESET__AnalogSerialInput__ = 1;
        const uint RECALL_PRESET__AnalogSerialInput__ = 2;
        const uint CLEAR_PRESET__AnalogSerialInput__ = 3;
        const uint ALL_OUTPUT__AnalogSerialInput__ = 4;
        /// <summary>
        /// Base index of the OUTPUT array: its eight analog inputs take indexes 5 through 12, one
        /// after another.
        /// </summary>
        const uint OUTPUT__AnalogSerialInput__ = 5;
        const uint TX_MATRIX__AnalogSerialOutput__ = 0;
        StringInput RX_MATRIX;
        DigitalInput POWER_ON;
        DigitalInput POWER_OFF;
        AnalogInput STORE_PRESET;
        AnalogInput RECALL_PRESET;
        AnalogInput CLEAR_PRESET;
        AnalogInput ALL_OUTPUT;
        /// <summary>
        /// Used 1-based: elements 1 to 8 are filled, and handlers read them by the index of the
        /// element that changed.
        /// </summary>
        InOutArray<AnalogInput> OUTPUT;
        StringOutput TX_MATRIX;
        SplusNVRAM _SplusNVRAM;
        
    /// <summary>
    /// Sends the fixed power-on command on each push; the released state sends nothing.
    /// </summary>
    object POWER_ON_OnPush_0 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
        // Any exception goes to ObjectCatchHandler and ObjectFinallyHandler always runs, so a
        // failure ends only this event; the same wrapping is used by every handler below.
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
            __context__.SourceCodeLine = 163;
            TX_MATRIX  .UpdateValue ( "power 1!\r\n"  ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__eInfo__); }
        return this;
        
    }
    
    /// <summary>
    /// Sends the fixed power-off command on each push, in the same way as the power-on handler.
    /// </summary>
    object POWER_OFF_OnPush_1 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
            __context__.SourceCodeLine = 168;
            TX_MATRIX  .UpdateValue ( "power 0!\r\n"  ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__eInfo__); }
        return this;
        
    }
    
    /// <summary>
    /// Sends the preset number in a clear command, for example 3 gives "s clear preset 3!\r\n".
    /// </summary>
    object CLEAR_PRESET_OnChange_2 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
            CrestronString PRESET_STR;
            PRESET_STR  = new CrestronString( CrestronStringEncoding.eEncodingUTF8, 1, this );
            
            
            __context__.SourceCodeLine = 185;
            // The "{0:d}" format writes the ushort in decimal, and no range check is made, so any
            // value from 0 to 65535 is sent as given.
            MakeString ( PRESET_STR , "{0:d}", CLEAR_PRESET  .UshortValue ) ; 
            __context__.SourceCodeLine = 186;
            TX_MATRIX  .UpdateValue ( "s clear preset " + PRESET_STR + "!\r\n"  ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__eInfo__); }
        return this;
        
    }
    
    /// <summary>
    /// Sends a save command for the preset number, for example 12 gives "s save preset 12!\r\n".
    /// </summary>
    object STORE_PRESET_OnChange_3 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
            CrestronString PRESET_STR;
            PRESET_STR  = new CrestronString( CrestronStringEncoding.eEncodingUTF8, 1, this );
            
            
            __context__.SourceCodeLine = 196;
            MakeString ( PRESET_STR , "{0:d}", STORE_PRESET  .UshortValue ) ; 
            __context__.SourceCodeLine = 197;
            TX_MATRIX  .UpdateValue ( "s save preset " + PRESET_STR + "!\r\n"  ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__eInfo__); }
        return this;
        
    }
    
    /// <summary>
    /// Sends a recall command for the preset number, for example 5 gives "s recall preset 5!\r\n".
    /// </summary>
    object RECALL_PRESET_OnChange_4 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
            CrestronString PRESET_STR;
            PRESET_STR  = new CrestronString( CrestronStringEncoding.eEncodingUTF8, 1, this );
            
            
            __context__.SourceCodeLine = 206;
            MakeString ( PRESET_STR , "{0:d}", RECALL_PRESET  .UshortValue ) ; 
            __context__.SourceCodeLine = 207;
            TX_MATRIX  .UpdateValue ( "s recall preset " + PRESET_STR + "!\r\n"  ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__eInfo__); }
        return this;
        
    }
    
    /// <summary>
    /// One handler serves all eight OUTPUT inputs: it reads which element changed and that
    /// element's value, and routes that output to the value's source.
    /// </summary>
    object OUTPUT_OnChange_5 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
            ushort IDX = 0;
            
            CrestronString TARGET;
            CrestronString SOURCE;
            TARGET  = new CrestronString( CrestronStringEncoding.eEncodingUTF8, 1, this );
            SOURCE  = new CrestronString( CrestronStringEncoding.eEncodingUTF8, 1, this );
            
            
            __context__.SourceCodeLine = 216;
            // Gets the 1-based array element that raised this event, so IDX is 1 to 8 and
            // OUTPUT[IDX] is the input that changed.
            IDX = (ushort) ( Functions.GetLastModifiedArrayIndex( __eInfo__ ) ) ; 
            __context__.SourceCodeLine = 217;
            // Both branches give the output number in decimal, so output 1 becomes "1" and output
            // 4 becomes "4".
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (IDX == 1))  ) ) 
                {
                __context__.SourceCodeLine = 217;
                TARGET  .UpdateValue ( "1"  ) ; 
                }
            
            else 
                {
                __context__.SourceCodeLine = 218;
                TARGET  .UpdateValue ( Functions.ItoA ( IDX )  ) ; 
                }
            
            __context__.SourceCodeLine = 219;
            // Maps the value to the source text: 0 becomes "00", 9 becomes "0", and any other
            // value is sent in decimal, so 3 becomes "3".
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (OUTPUT[ IDX ] .UshortValue < 1))  ) ) 
                {
                __context__.SourceCodeLine = 219;
                SOURCE  .UpdateValue ( "0" + Functions.ItoA ( OUTPUT[ IDX ] .UshortValue )  ) ; 
                }
            
            else 
                {
                __context__.SourceCodeLine = 220;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (OUTPUT[ IDX ] .UshortValue == 9))  ) ) 
                    {
                    __context__.SourceCodeLine = 220;
                    SOURCE  .UpdateValue ( "0"  ) ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 221;
                    SOURCE  .UpdateValue ( Functions.ItoA ( OUTPUT[ IDX ] .UshortValue )  ) ; 
                    }
                
                }
            
            __context__.SourceCodeLine = 222;
            // Formats straight into the output, for example output 4 with value 3 sends "s output
            // 4 in source 3!\r\n".
            MakeString ( TX_MATRIX , "s output {0} in source {1}!\r\n", TARGET , SOURCE ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__eInfo__); }
        return this;
        
    }
    
    /// <summary>
    /// Sends target 0 in the same command shape as the per-output handler, with the value in
    /// decimal and without that handler's 0 and 9 remapping, for example 2 gives "s output 0 in
    /// source 2!\r\n".
    /// </summary>
    object ALL_OUTPUT_OnChange_6 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __eInfo__ = (SignalEventArgs) __EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__eInfo__);
            CrestronString SOURCE;
            SOURCE  = new CrestronString( CrestronStringEncoding.eEncodingUTF8, 1, this );
            
            
            __context__.SourceCodeLine = 233;
            MakeString ( SOURCE , "{0:d}", ALL_OUTPUT  .UshortValue ) ; 
            __context__.SourceCodeLine = 234;
            TX_MATRIX  .UpdateValue ( "s output 0 in source " + SOURCE + "!\r\n"  ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__eInfo__); }
        return this;
        
    }
    
    /// <summary>
    /// Creates and registers every signal first, then assigns NVRAM, then attaches the handlers, so
    /// each handler is only attached to a signal that already exists.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        SocketInfo __socketinfo__ = new SocketInfo( 1, this );
        InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
        _SplusNVRAM = new SplusNVRAM( this );
        
        POWER_ON = new DigitalInput( POWER_ON__DigitalInput__, this );
        m_DigitalInputList.Add( POWER_ON__DigitalInput__, POWER_ON );
        
        POWER_OFF = new DigitalInput( POWER_OFF__DigitalInput__, this );
        m_DigitalInputList.Add( POWER_OFF__DigitalInput__, POWER_OFF );
        
        STORE_PRESET = new AnalogInput( STORE_PRESET__AnalogSerialInput__, this );
        m_AnalogInputList.Add( STORE_PRESET__AnalogSerialInput__, STORE_PRESET );
        
        RECALL_PRESET = new AnalogInput( RECALL_PRESET__AnalogSerialInput__, this );
        m_AnalogInputList.Add( RECALL_PRESET__AnalogSerialInput__, RECALL_PRESET );
        
        CLEAR_PRESET = new AnalogInput( CLEAR_PRESET__AnalogSerialInput__, this );
        m_AnalogInputList.Add( CLEAR_PRESET__AnalogSerialInput__, CLEAR_PRESET );
        
        ALL_OUTPUT = new AnalogInput( ALL_OUTPUT__AnalogSerialInput__, this );
        m_AnalogInputList.Add( ALL_OUTPUT__AnalogSerialInput__, ALL_OUTPUT );
        
        // The array holds eight elements, and the loop fills indexes 1 to 8 because the array is
        // used 1-based.
        OUTPUT = new InOutArray<AnalogInput>( 8, this );
        for( uint i = 0; i < 8; i++ )
        {
            // Each element gets its own join index (base plus i) and also keeps the base index 5.
            OUTPUT[i+1] = new AnalogInput( OUTPUT__AnalogSerialInput__ + i, OUTPUT__AnalogSerialInput__, this );
            m_AnalogInputList.Add( OUTPUT__AnalogSerialInput__ + i, OUTPUT[i+1] );
        }
        
        // Incoming text on this input is held up to 255 characters long.
        RX_MATRIX = new StringInput( RX_MATRIX__AnalogSerialInput__, 255, this );
        m_StringInputList.Add( RX_MATRIX__AnalogSerialInput__, RX_MATRIX );
        
        TX_MATRIX = new StringOutput( TX_MATRIX__AnalogSerialOutput__, this );
        m_StringOutputList.Add( TX_MATRIX__AnalogSerialOutput__, TX_MATRIX );
        
        NVRAM = _SplusNVRAM;
        
        
        
        POWER_ON.OnDigitalPush.Add( new InputChangeHandlerWrapper( POWER_ON_OnPush_0, false ) );
        POWER_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( POWER_OFF_OnPush_1, false ) );
        CLEAR_PRESET.OnAnalogChange.Add( new InputChangeHandlerWrapper( CLEAR_PRESET_OnChange_2, false ) );
        STORE_PRESET.OnAnalogChange.Add( new InputChangeHandlerWrapper( STORE_PRESET_OnChange_3, false ) );
        RECALL_PRESET.OnAnalogChange.Add( new InputChangeHandlerWrapper( RECALL_PRESET_OnChange_4, false ) );
        // All eight elements share one handler delegate, which tells them apart by the index of
        // the element that changed.
        for( uint i = 0; i < 8; i++ )
            OUTPUT[i+1].OnAnalogChange.Add( new InputChangeHandlerWrapper( OUTPUT_OnChange_5, false ) );
            
        ALL_OUTPUT.OnAnalogChange.Add( new InputChangeHandlerWrapper( ALL_OUTPUT_OnChange_6, false ) );
        
        // Called after the NVRAM structure has been assigned; that structure declares no fields.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        
    }
    
    /// <summary>
    /// No SIMPL# setup is needed; all of the work is done in LogosSplusInitialize.
    /// </summary>
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    public UserModuleClass_BG_8K_88MA ( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    /// <summary>
    /// Returns 1 for null and 0 otherwise, as an integer instead of a bool.
    /// </summary>
    public int IsNull( object obj )
    {
        return (obj == null) ? 1 : 0;
    }
    
    /// <summary>
    /// The structure has no fields, so this module keeps no values in nonvolatile memory.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
        
        
    };
    
    /// <summary>
    /// Wraps CEvent so that Reset, Set and Wait return 1 when the base call returns true, and 0
    /// otherwise.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() {}
        public void Close() { base.Close(); }
        public int Reset() { return base.Reset() ? 1 : 0; }
        public int Set() { return base.Set() ? 1 : 0; }
        /// <summary>
        /// Passes the timeout in milliseconds straight to the base Wait and turns its boolean
        /// result into 1 or 0.
        /// </summary>
        public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
    
    /// <summary>
    /// Wraps CMutex so that WaitForMutex returns 1 when the base call returns true, and 0
    /// otherwise.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() {}
        public void Close() { base.Close(); }
        public void ReleaseMutex() { base.ReleaseMutex(); }
        public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }
}
}
