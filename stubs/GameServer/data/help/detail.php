<html><head><title>help/detail</title></head><body><h1>help/detail</h1><p><a href="/help/detail.php?close=true">Close</a></p></body></html>
