using System.IO;

namespace ClearTerminal
{
	/// <summary>
	/// Sends the source stream unchanged, one block at a time, reporting status after every block.
	/// </summary>
	class RawBinaryTransfer : BaseTransfer
	{

		private const int MAX_BLOCK_SIZE = 4096;

		public RawBinaryTransfer(BaseConnection connection, Stream sourceStream, int numBytes, string dataDesc)
			: base(connection, sourceStream, numBytes, dataDesc) {
		}

		protected override void TransferFunction() {
			// Create data buffer
			byte[] data;
			// The buffer is the smaller of maxBlockSize and 4096 bytes.
			if (maxBlockSize > MAX_BLOCK_SIZE) {
				// Use max limit
				data = new byte[MAX_BLOCK_SIZE];
			}
			else {
				// Use block size limit
				data = new byte[maxBlockSize];
			}
			// Notify
			status = TransferStatusEnum.InProgress;
			InvokeStatusChanged();
			// Read and send all bytes from stream
			while (transferredSoFar < totalSize) {
				// This will usually block, but that's fine since it's in worker thread. No more
				// than the bytes still due is read, so a longer stream is sent only up to totalSize.
				int readSize = dataStream.Read(data, 0, System.Math.Min(data.Length, totalSize - transferredSoFar));
				// Check how much data we got
				if (readSize > 0) {
					// Got actual data, send it
					if (!myConnection.WriteDataSync(data, readSize, abortEvent)) {
						// Must have aborted
						CriticalError("Transfer aborted");
						return;
					}
					// The count rises only after the connection accepts the block, so progress
					// never includes bytes that were not sent.
					transferredSoFar += readSize;
					packet++;
				}
				else {
					// Zero size read, something wrong with stream
					CriticalError("Ran out of data to transfer");
					// A read of zero bytes before totalSize is reached means the stream is shorter
					// than the stated size.
					return;
				}
				// Display updated info
				InvokeStatusChanged();
			}

			// Indicate success
			status = TransferStatusEnum.CompletedOK;
			InvokeStatusChanged();
		}


		public override string ToString() {
			return "raw binary transfer";
		}
	}
}
