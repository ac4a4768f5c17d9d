namespace SOLNERIX.Network
{
    using System;
    using System.ComponentModel;
    using System.Net;

    /// <summary>
    /// 웹 파일 다운로드를 관리합니다.
    /// </summary>
    internal class DownloadFile
    {
        private readonly string _FilePath;
        /// <summary>
        /// Each instance has its own WebClient, which runs only one async operation at a time.
        /// </summary>
        private readonly WebClient _WebClient = new WebClient();
        private readonly Uri _Uri;

        /// <summary>
        /// DownloadFile 클래스를 초기화합니다. 이 생성자는 다운로드할 인터넷 주소와 파일 경로를 초기화합니다.
        /// </summary>
        /// <param name="uri">다운로드할 인터넷 주소</param>
        /// <param name="filePath">파일을 저장할 경로</param>
        public DownloadFile(Uri uri, string filePath)
        {
            _Uri = uri;
            _FilePath = filePath;

            // The handlers are attached once here, so they keep forwarding for every ExecuteAsync
            // call.
            _WebClient.DownloadProgressChanged += WebClientDownloadProgressChanged;
            _WebClient.DownloadFileCompleted += WebClientDownloadFileCompleted;
        }

        /// <summary>
        /// 다운로드 진행 정도가 변경됬을 때 발생하는 이벤트.
        /// </summary>
        /// <remarks>
        /// <para>이벤트를 사용하려면 ExecuteAsync 함수를 사용하여 비동기 다운로드를 시작해야합니다.</para>
        /// </remarks>
        public event DownloadProgressChangedEventHandler DownloadProgressChanged;
        
        /// <summary>
        /// 다운로드가 종료됬을 때 발생하는 이벤트.
        /// </summary>
        /// <remarks>
        /// <para>이벤트를 사용하려면 ExecuteAsync 함수를 사용하여 비동기 다운로드를 시작해야합니다.</para>
        /// </remarks>
        public event AsyncCompletedEventHandler DownloadFileCompleted;

        /// <summary>
        /// DownloadFile 클래스로 정의된 내용을 다운로드합니다. 이 함수는 비동기로 호출됩니다.
        /// </summary>
        /// <remarks>
        /// <para>이 함수는 비동기로 호출됩니다.</para>
        /// </remarks>
        public void ExecuteAsync()
        {
            // This returns at once. Progress and completion arrive only through the events, and
            // errors come in e.Error instead of being thrown here.
            _WebClient.DownloadFileAsync(_Uri, _FilePath);
        }

        /// <summary>
        /// DownloadFile 클래스로 정의된 다운로드 작업이 비동기로 진행중일 경우, 그 작업을 취소합니다.
        /// </summary>
        public void CancelAsync()
        {
            // The completed event still fires after a cancel, with Cancelled set to true.
            _WebClient.CancelAsync();
        }

        private void WebClientDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (DownloadProgressChanged != null)
            {
                // The sender passed on is the WebClient, not this DownloadFile.
                DownloadProgressChanged(sender, e);
            }
        }

        private void WebClientDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (DownloadFileCompleted != null)
            {
                DownloadFileCompleted(sender, e);
            }
        }
    }
}
