namespace PELNETEC.EvdaZa.UI.Quantum.Status
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Text;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Media; 
  using PELNETEC.EvdaZa.Common;  
  using PELNETEC.EvdaZa.DataAbstraction; 
  using PELNETEC.EvdaZa.UI.Quantum.Resources;
  using PELNETEC.EvdaZa.Resources.Quantum;
  using PELNETEC.EvdaZa.UIAbstraction;
  using PELNETEC.EvdaZa.Communication;
  public sealed class CRAS908tatusPage : UI.Common.Status.StatusPageBase
  {     
    private const string KeyName = "LCL_RIOBUS_STATUS";     
    private static int _maxEntry;
    private readonly SolidColorBrush _redBrush; 
    private readonly SolidColorBrush _greenBrush; 
    private string ioGroupAddress;     
    private string addressType; 
    private uint repeatCount;   
    private ILayoutIOGroup ioGroup;
    /// <summary>
    /// Builds the header text, layout and brushes, then starts polling; the timer is restarted
    /// after each matching response rather than running on its own.
    /// </summary>
    public CRAS908tatusPage(ILayoutElement data, string rackNumber)
    : base(data, rackNumber)
    {
      this._redBrush = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
      this._greenBrush = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
      this.TypeOfDevice = DeviceType.CRA507;           
      // _maxEntry is static, so every instance of this page shares it; it sets both the display
      // block count and the length of Values.
      _maxEntry = 9;           
      this.ElementData = data;           
      this.RackNumber = rackNumber;           
      // Index 0 is the header background and index 1 the body background, one entry for each of
      // the two display bodies.
      DisplayBodyBrush = new Brush[2] 
      { CommonResourceLoader.Dictionary["StatusHeaderBackground"] as Brush, 
        CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush 
      }; 
      DisplayBodyBorderBrush = null; 
      DisplayColumnSeparatorBrush = new Brush[1] 
      { new SolidColorBrush ( 
      Color.FromArgb(255, 128, 128, 128)) 
      };            
      // Both bodies have no header text, and their headers are not placed on top.
      DisplayBodyHeader = new string[2] { null, null }; 
      IsHeaderOnTop = new bool[2] { false, false };  
      StringBuilder cRABuilder = new StringBuilder();           
      string[] busDropNum = DiagnosticsResource.FindBusDropNumber(data);           
      // A null drop number selects a header without the Drop part; the slot comes from the "Pos"
      // node attribute, or -1 when it is absent.
      if (busDropNum[1] == null) 
        cRABuilder.Append(LanguageSpecificResourceLoader.Dictionary[
      "CRA_S908_Remote_I/O_For"] + " " + 
                          LanguageSpecificResourceLoader.Dictionary[
      "Bus"] + " " + busDropNum[0] + " " +
                          LanguageSpecificResourceLoader.Dictionary["Rack"] + " " +
                          rackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " +
                          (this.ElementData.NodeInfo.ContainsKey("Pos") ?
                          this.ElementData.NodeInfo["Pos"] : "-1")); 
      else               
        cRABuilder.Append(LanguageSpecificResourceLoader.Dictionary[
      "CRA_S908_Remote_I/O_For"] + " " + 
                          LanguageSpecificResourceLoader.Dictionary["Bus"] + " " +
                          busDropNum[0] + " " + 
                          LanguageSpecificResourceLoader.Dictionary["Drop"] + " " +
                          busDropNum[1] + " " + 
                          LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + 
                          rackNumber + " " + LanguageSpecificResourceLoader.Dictionary[
                          "Slot"] + " " + (this.ElementData.NodeInfo.ContainsKey("Pos") ? 
                          this.ElementData.NodeInfo["Pos"] : "-1"));    
      // IO group values must be resolved before CreateStatusPage and the timer start, because
      // FillData reads them to issue the first request.
      FindIOGroupValues();           
      this.HeaderText = cRABuilder.ToString();           
      this.NumOfDisplayBody = 2; 
      this.CreateStatusPage(this); 
      // Starting the timer to poll values
      this.DataFetchTimer.Start(); 
    }
    private string IOGroupAddress
    {
      get
      {
        return ioGroupAddress;
      }
      set
      {
        ioGroupAddress = value;
      }
    }
    private string AddressType
    {
      get
      {
        return addressType;
      }
      set
      {
        addressType = value;
      }
    }
    /// <summary>
    /// Number of consecutive registers requested from IOGroupAddress in one read.
    /// </summary>
    private uint RepeatCount
    {
      get
      {
        return repeatCount;
      }
      set
      {
        repeatCount = value;
      }
    }
    private ILayoutIOGroup CRAIOGroup
    {
      get
      {
        return ioGroup;
      }
      set
      {
        ioGroup = value;
      }
    }      
    /// <summary>
    /// Picks the first IO group whose PLC tag equals KeyName; if none matches, CRAIOGroup stays
    /// null and FillData never sends a request, so the page shows no values.
    /// </summary>
    private void FindIOGroupValues()
    {
      // Take the particular IO group from elementdata...
      this.CRAIOGroup = (
        from layoutIOGroup
      in this.ElementData.IOGroups
        where DiagnosticsResource.IsAttributePresent(layoutIOGroup.NodeInfo,
        DiagnosticsAttribute.PLCTag) == KeyName
        select layoutIOGroup).FirstOrDefault();
        // Getting the value of the respective PLC Tag like IOADDRESS,
        // READADDRSSTYPE, REAPCOUNT,PLCTAG from the ELEMENTDATA 
        // or LAYOUTELEMENT CLASS  
        if (CRAIOGroup != null)
        {
          IOGroupAddress = DiagnosticsResource.IsAttributePresent(
          CRAIOGroup.NodeInfo, DiagnosticsAttribute.IOAddress);
          AddressType = DiagnosticsResource.IsAttributePresent(
          CRAIOGroup.NodeInfo, DiagnosticsAttribute.ReadAddressType);
          // uint.Parse throws if the attribute is missing or not numeric, and this runs from the
          // constructor, so the page is not built in that case.
          RepeatCount = uint.Parse(DiagnosticsResource.IsAttributePresent(
          CRAIOGroup.NodeInfo, DiagnosticsAttribute.ReadAddressCount));
        }
    }          
    /// <summary> 
    /// Initializes a text block with the desired formatting properties
    /// </summary>
    /// <param name="t">The textblock which has to be formatted</param>
    protected override void InitializeTextProperty(TextBlock t)
    {
      // Labels(1, 1) are the labels of the first display body's single column; they are drawn in
      // white, Cable rows are bolded and every other text is black.
      if (this.Labels(1, 1).Contains(t.Text))
      {
        t.Foreground = new SolidColorBrush(
        Color.FromArgb(255, 255, 255, 255));
      }
      else if (t.Text.Contains(LanguageSpecificResourceLoader.
      Dictionary["Cable"].ToString()))
      {
        t.FontWeight = FontWeights.Bold;
      }  
      else
      {  
        t.Foreground = new SolidColorBrush(
        Color.FromArgb(255, 0, 0, 0));
      }
    }         
    /// <summary>
    /// Method to find the lables for data
    /// </summary>
    /// <param name="colnum">col num</param>
    /// <param name="displayBodyNum">display body num</param>
    /// <returns>return labels</returns>
    protected override string[] GetLabels(int colnum, int displayBodyNum)
    {  
      // Returns null for any body or column other than those listed; callers must tolerate a null
      // label set.
      switch (displayBodyNum)
      {
        case 1:
          switch (colnum)
          {
            case 1:
              return new string[3] { 
                LanguageSpecificResourceLoader.Dictionary[
              "Global_communication_Health"].ToString(),    
                LanguageSpecificResourceLoader.Dictionary[
              "Drop_Lost_Communication_Count"].ToString(),    
                LanguageSpecificResourceLoader.Dictionary[
              "Total_Retry_Count"].ToString()    
                }; 
          }
          break; 
        case 2:  
          switch (colnum) 
          {
            case 1:
              // The first entry is blank padding and the Cable A and B entries are indented with
              // spaces so they read as sub-rows; the count and order must match the display block
              // indices filled in HandleCommunicationResult.
              return new string[6] { 
                "                ",
                "       " + LanguageSpecificResourceLoader.Dictionary[
                "Cable"].ToString() + " A",
                "       " + LanguageSpecificResourceLoader.Dictionary[
                "Cable"].ToString() + " B",
                LanguageSpecificResourceLoader.Dictionary[
                "Communication_Health"].ToString(),
                LanguageSpecificResourceLoader.Dictionary[
                "Framing_Errors"].ToString(),
                LanguageSpecificResourceLoader.Dictionary[
                "Lost_Communication_Count"].ToString()
              }; 
          } 
          break;            
      }    
      return null; 
    }
    /// <summary>
    /// Method to get the Number Of Column fro the display body
    /// </summary>
    /// <param name="displayBodyNum">display body num</param>
    /// <returns>return the number of columns</returns>
    protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
    {
      // Each of the two bodies has one column; -1 signals an unknown body number.
      switch (displayBodyNum)
      {
        case 1:
          return 1;
        case 2:
          return 1;
        default:
          return -1;
      }
    }
    /// <summary>
    /// Method to get the number of element in the column
    /// </summary>
    /// <param name="colNum">column number</param>
    /// <param name="displayBodyNum">display body number</param>
    /// <returns>return the number of element</returns>
    protected override int GetNumOfElementInColumn(int colNum, int displayBodyNum)
    {
      // Three rows per body gives six value rows in total, while _maxEntry allocates nine display
      // blocks; changing either number changes which blocks the result handler writes into.
      switch (displayBodyNum)
      {
        case 1:
          switch (colNum)
          {
            case 1:
              return 3;
          }
          break;
        case 2:
          switch (colNum)
          {
            case 1:
              return 3;
          }
          break;
      }
      // -1 marks a body or column number that this page does not define.
      return -1;
    }         
    /// <summary>
    /// Method to handle the result of communication 
    /// </summary>
    /// <param name="result">result to handle</param>
    protected override void 
    HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, 
    string>>> result)
    { 
      //  Fill the data into the display only if the StausPage is 
      //  Not Collapsed
      if (!this.IsCollapsed)
      { 
        // Check whether the message is a response to a request 
        // made by this device
        if (result.Key.ToString() == DiagnosticsResource.CRAS908)
        {                   
          
          // Response will be read according to the formaT.              
          try
          {    
            
            // The response is read by index: value 0 is the status word, 1 the drop
            // lost-communication word, 2 the error/retry word; fewer than three entries throw and
            // are passed to the exception handler below, leaving the previous display values in
            // place.
            int broadwaySotatus1Bit15toBit0 =         
            int.Parse(result.Value[0].Value); 
            // BitConverter.GetBytes returns the bytes in platform order; on a little-endian host
            // index 0 is the low byte and index 1 the next byte, which the display code below
            // relies on.
            byte[] dropLostcommcountBit31toBit16 = 
            BitConverter.GetBytes(int.Parse(result.Value[1].Value)); 
            byte[] totalErrorcountBit31toBit16 =
            BitConverter.GetBytes(int.Parse(result.Value[2].Value));
            
            // Check if bit 15 is set then show text ok in green colour
            if (((broadwaySotatus1Bit15toBit0 >>
            15) & 1) ==
            1)
            {
              (this.DisplayBlocks[0] as 
              TextBox).Text 
              = LanguageSpecificResourceLoader.Dictionary["Ok"].ToString(); 
              
              (this.DisplayBlocks[0] as 
              TextBox).Foreground = this._greenBrush;
            }
            else
            {
              (this.DisplayBlocks[0] as 
              TextBox).Text 
              =  LanguageSpecificResourceLoader.Dictionary[
              "Not_Ok"].ToString(); 
              
              (this.DisplayBlocks[0] as 
              TextBox).Foreground = _redBrush;   
            }
            
            //  Check if bit 14 is set then show text ok in green colour
            if (((broadwaySotatus1Bit15toBit0 >>
            14)
            & 1) == 1)
            {
              (this.DisplayBlocks[3] as 
              TextBox).Text = 
              LanguageSpecificResourceLoader.Dictionary[
              "Ok"].ToString(); 
              
              (this.DisplayBlocks[3] 
              as TextBox).Foreground = this._greenBrush;
               
            }
            else
            {
              (this.DisplayBlocks[3] as 
              TextBox).Text 
              = LanguageSpecificResourceLoader.Dictionary[
              "Not_Ok"].ToString(); 
              
              (this.DisplayBlocks[3] as 
              TextBox).Foreground = _redBrush;    
            }
            
            // Check if bit 13 is set then show text ok in green colour
            if (((broadwaySotatus1Bit15toBit0 >> 
            13) & 1) 
            == 1)
            {              
              (this.DisplayBlocks[4] as 
              TextBox).Text 
              = LanguageSpecificResourceLoader.Dictionary[
              "Ok"].ToString(); 
              
              (this.DisplayBlocks[4] 
              as TextBox).Foreground = this._greenBrush; 
            }
            else 
            { 
              (this.DisplayBlocks[4] as 
              TextBox).Text 
              = LanguageSpecificResourceLoader.Dictionary[
              "Not_Ok"].ToString(); 
              
              (this.DisplayBlocks[4] as 
              TextBox).Foreground = _redBrush;  
            }
             
            // Give values out of broadway status and put them in display blocks
            (this.DisplayBlocks[1] as 
            TextBox).Text = ((broadwaySotatus1Bit15toBit0 >> 
            8) & 15).ToString();
             
            (this.DisplayBlocks[2] as 
            TextBox).Text = 
            BitConverter.GetBytes(broadwaySotatus1Bit15toBit0)[0].ToString();
                        
            // To find the drop lost communication which is present in word2
            (this.DisplayBlocks[5] as 
            TextBox).Text = 
            dropLostcommcountBit31toBit16[1].ToString();
            
            // To find the framing error count which is present in word3
            (this.DisplayBlocks[6] as TextBox).Text = 
            totalErrorcountBit31toBit16[1].ToString(); 
            
            // To find the total number of retry in word2
             (this.DisplayBlocks[7] as 
             TextBox).Text = 
             dropLostcommcountBit31toBit16[0].ToString();

            (this.DisplayBlocks[8] as 
            TextBox).Text = 
            totalErrorcountBit31toBit16[0].ToString();
          }
          catch (Exception e)
          {
            // Parse and index failures are reported here, and the timer is still restarted after
            // this block, so polling continues after a bad response.
            ExceptionHandler.HandleException(e);
          }
          // restart the timer for fetching the values
          this.RestartTimer();
        }
      }
    }
    /// <summary>
    /// Method to fill the data into display area
    /// </summary>
    protected override void FillData()
    {
      // Fill the data into crapage only if Status page is not collapsed
      if (!this.IsCollapsed)
      { 
        // create display Blocks only if they do not exist yet.
        if (this.DisplayBlocks == null)
        {
          // Blocks are created once, on the first fill while expanded, and reused by later polls.
          InitializeDisplayBoxes(_maxEntry);
        }
        
        // create a new set of values.
        Values = new string[_maxEntry];
        
        //  Ask for respective value from Hardware only if IO Group is found
        if (CRAIOGroup != null)
        {
          // Sending Communication Request Message
          HandleRequest.GetConsecutiveValue(this.IOGroupAddress, 
          this.RepeatCount, 
          this.AddressType, 
          DiagnosticsResource.AppID, DiagnosticsResource.CRAS908);
        }
      }
    }
  }
}
