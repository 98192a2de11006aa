<html><head><title>manage/unit_status</title></head><body><h1>manage/unit_status</h1><p><a href="/manage/unit_status.php?close=true">Close</a></p></body></html>
