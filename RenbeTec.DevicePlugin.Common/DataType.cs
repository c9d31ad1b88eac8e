/*
 * Shared enumerations for the device plugins: sample data types, file open modes and layouts, byte
 * order, custom label value types, hardware function kinds with their modes, DIO configuration
 * granularity, and error codes.
 */
using System;

namespace RenbeTec.DevicePlugin.Common
{
	public enum DataType 
	{ 
		/// <summary>
		/// Int8 is numbered 4, after Double, so the other members keep the values 0 to 3.
		/// </summary>
		Int8=4,
		Int16 = 0, 
		Int32 = 1, 
		Float = 2, 
		Double = 3 
	}

	public enum FileOperation
	{
		CreateNew = 1,
		Create = 2,
		Open = 3,
		OpenOrCreate = 4,
		Truncate = 5,
		Append = 6,
		OpenWithReadOnly = 7,
	}
	public enum FileFormat
	{
		Stream = 0,
		MultiRecord = 1,
	}

	public enum ByteOrder
	{
		LittleEndian = 0,
		BigEndian = 1,
	}

	/// <summary>
	/// These numbers differ from DataType: Double is 2 here but 3 there, so casting between the two
	/// enums changes the meaning.
	/// </summary>
	public enum CustomLabelDataType
	{
		Int16 = 0, 
		Int32 = 1, 
		Double = 2, 
		String = 3
	}

	public enum FunctionType
	{
		/// <summary>
		/// Each value is a distinct single bit, so several functions can be combined with bitwise
		/// OR.
		/// </summary>
		AI=0x1,
		AO=0x2,
		DIO=0x4,
		CIO=0x8,
	}

	public enum AIFunction
	{
		Default =0 ,
	}
	
	public enum AOFunction
	{
		Default = 0,
	}
	
	public enum DIOConfigType
	{
		/// <summary>
		/// CannotConfig is zero, and the other two values are separate bits.
		/// </summary>
		CannotConfig = 0,
		ConfigByPort = 0x1,
		ConfigByLine = 0x2,
	}

	public enum CIFunction
	{
		Default = 0,
		Counting = 1,
		Measurement = 2,
	}
	
	public enum COFunction
	{
		Default = 0,
	}

	public enum ErrorCode
	{
		SameLabel = 0, //自定义属性标签重复
		LabelNotExit=1, //自定义属性标签不存在
		CannotCall = 2,
		FileAccessError = 3, //文件访问错误
		OpenWrongFile = 4,
		FileNotClosed = 5,
		ReadDataTypeError = 6,
		DataTypeSetError = 7,
		WriteDifferentDataType=8,//向文件中写入数据时。待写入的数据与文件中定义的数据格式不匹配
		ChannelCountNotEqualToNumberOfChannels = 9,
	}
	
}
