<html><head><title>report/list</title></head><body><h1>report/list</h1><p><a href="/report/list.php?close=true">Close</a></p></body></html>
