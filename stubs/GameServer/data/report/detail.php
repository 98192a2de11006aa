<html><head><title>report/detail</title></head><body><h1>report/detail</h1><p><a href="/report/detail.php?close=true">Close</a></p></body></html>
