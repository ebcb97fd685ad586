{
  "SoftName": "财税助手",
  "AppVesion": "1.0.0.0",
  "AppFolder": "SellaViaCszsLauncher",
  "PublishVersionFolder": "",
  "PublishTime": "2026-01-01T00:00:00",
  "PublishDes": "",
  "BugFixDes": "",
  "PublishToolVersion": "1.0.0.0",
  "IsNeedBuckUp": false,
  "Enabled": true,
  "UpdateFileList": []
}
